namespace Garretor.CIM.Entities.Monitor
{
    /// <summary>
    /// 触发块（事件位、索引字）的标记接口，由宿主程序的块类实现
    /// </summary>
    public interface ITriggerBlock
    {
    }
}

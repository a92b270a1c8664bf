namespace Garretor.CIM.Entities.MaterialChanges
{
    /// <summary>
    /// 物料使用记录（由宿主程序实现）
    /// </summary>
    public interface IMaterialUsing
    {
        /// <summary>
        /// 位置号
        /// </summary>
        ushort PositionNumber { get; }

        DateTime CreationTime { get; }
    }
}

/*
 * Job data that a host supplies; its only member is the job ID.
 */
namespace Garretor.CIM.Entities.WorkLayouts
{
    /// <summary>
    /// 账务数据（由宿主程序实现）
    /// </summary>
    public interface IJobDataBase
    {
        string JobID { get; }
    }
}

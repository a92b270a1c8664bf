/*
 * Carries the unit whose job data changed; IWorkLayoutsManager's DataChanged event sends it.
 */
namespace Garretor.CIM.Entities.WorkLayouts
{
    /// <summary>
    /// 单元账务变化事件参数
    /// </summary>
    public class JobDataChangedEventArgs<TJobData> : EventArgs where TJobData : IJobDataBase
    {
        public UnitInfo<TJobData> UnitInfo { get; set; }
    }
}

/*
 * One slot of a unit: its unit ID, position index, account-and-material status and the host's job
 * data.
 */
namespace Garretor.CIM.Entities.WorkLayouts
{
    /// <summary>
    /// 单元格（槽位）账务信息
    /// </summary>
    public class JobDataInfo<TJobData> where TJobData : IJobDataBase
    {
        public string UnitID { get; set; }

        public JobDataStatus JobDataStatus { get; set; }

        public int CellIndex { get; set; }

        public TJobData JobData { get; set; }
    }
}

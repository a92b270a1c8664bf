/*
 * A unit by ID, with its slots as an array of JobDataInfo.
 */
namespace Garretor.CIM.Entities.WorkLayouts
{
    /// <summary>
    /// 单元（平台）信息
    /// </summary>
    public class UnitInfo<TJobData> where TJobData : IJobDataBase
    {
        public string UnitID { get; set; }

        public JobDataInfo<TJobData>[] JobDataInfos { get; set; }
    }
}

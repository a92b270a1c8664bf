/*
 * Popup base that carries the work-layout manager, the units on display and the chosen slot for
 * job-data dialogs to read; it sets none of them itself.
 */
using Garretor.CIM.Entities.WorkLayouts;
using Garretor.CIM.Managers.WorkLayouts;

namespace Garretor.CIM.UI.Forms
{
    /// <summary>
    /// 账务弹窗基类
    /// </summary>
    public class FrmPopupJobDataInfoBase<TJobData> : FrmPopupBase where TJobData : IJobDataBase
    {
        public IWorkLayoutsManager<TJobData> FrmWorkLayoutsManager { get; set; }

        public UnitInfo<TJobData>[] FrmDispUnitInfos { get; set; }

        public JobDataInfo<TJobData> FrmSelectedJobDataInfo { get; set; }
    }
}

/*
 * Lets callers write UcUnitInfo<TJobData> when the plain base popup is enough; its constructor
 * only forwards the manager to the two-argument base.
 */
using Garretor.CIM.Entities.WorkLayouts;
using Garretor.CIM.Managers.WorkLayouts;
using Garretor.CIM.UI.Forms;

namespace Garretor.CIM.UI.UserControls.WorkLayouts
{
    /// <summary>
    /// UcUnitInfo whose update dialog is FrmPopupJobDataInfoBase itself.
    /// </summary>
    public class UcUnitInfo<TJobData> : UcUnitInfo<TJobData, FrmPopupJobDataInfoBase<TJobData>>
        where TJobData : IJobDataBase
    {
        public UcUnitInfo(IWorkLayoutsManager<TJobData> workLayoutsManager) : base(workLayoutsManager)
        {
        }
    }
}

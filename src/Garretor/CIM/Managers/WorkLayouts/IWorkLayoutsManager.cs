/*
 * Contract a host implements to feed the slot display: layout settings, the units to show, the
 * selected slot and a change event, plus a registry of slot controls. As an IHostedService, it is
 * started and stopped through the host.
 */
using System.Collections.Generic;
using Garretor.CIM.Entities.WorkLayouts;
using Garretor.Comms.Accessors;
using Microsoft.Extensions.Hosting;

namespace Garretor.CIM.Managers.WorkLayouts
{
    /// <summary>
    /// 单元格显示管理（由宿主程序实现）
    /// </summary>
    public interface IWorkLayoutsManager<TJobData> : IHostedService where TJobData : IJobDataBase
    {
        /// <summary>
        /// 当前选中的槽位
        /// </summary>
        JobDataInfo<TJobData> SelectedJobDataInfo { get; set; }

        /// <summary>
        /// 账务弹窗模式 [true：更新；false：查看]
        /// </summary>
        bool ShowMode { get; set; }

        /// <summary>
        /// Raised with the unit whose job data changed.
        /// </summary>
        event EventHandler<JobDataChangedEventArgs<TJobData>> DataChanged;

        WorkLayoutConfig GetWorkLayoutConfig();

        UnitInfo<TJobData>[] GetDispUnitInfos();

        IBaseDispenserAccessor GetBaseDispenserAccessor();

        /// <summary>
        /// 已登记的槽位控件（UcJobDataInfo）
        /// </summary>
        List<dynamic> GetUcJobDataInfoList();

        /// <summary>
        /// 登记一个槽位控件
        /// </summary>
        void SetUcJobDataInfoList(dynamic ucJobDataInfo);
    }
}

using System.Collections.Generic;
using Garretor.CIM.Entities.MaterialChanges;

namespace Garretor.CIM.Managers.MaterialChanges
{
    /// <summary>
    /// 物料使用信息管理（由宿主程序实现）
    /// </summary>
    public interface IMaterialUsingInternalManager<TMaterialUsing> where TMaterialUsing : IMaterialUsing
    {
        /// <summary>
        /// 物料使用记录变化
        /// </summary>
        event EventHandler<TMaterialUsing> StatusChanged;

        /// <summary>
        /// 当前的物料使用记录
        /// </summary>
        List<TMaterialUsing> _materialUsingList { get; }
    }
}

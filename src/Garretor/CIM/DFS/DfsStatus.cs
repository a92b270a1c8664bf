/*
 * Upload result of a DFS record, stored in the database as its integer value.
 */
using System.ComponentModel;

namespace Garretor.CIM.DFS
{
    /// <summary>
    /// DFS 上抛结果
    /// </summary>
    public enum DfsStatus
    {
        [Description("上抛成功")]
        Success = 0,

        [Description("上抛失败")]
        Failed = 1
    }
}

namespace Garretor.CIM.Entities.WorkLayouts
{
    /// <summary>
    /// 账物状态
    /// </summary>
    public enum JobDataStatus
    {
        /// <summary>
        /// 无账无物
        /// </summary>
        Empty,
        /// <summary>
        /// 有物无账
        /// </summary>
        ProdDataOnly,
        /// <summary>
        /// 有账无物
        /// </summary>
        DataOnly,
        /// <summary>
        /// 账物一致
        /// </summary>
        Both
    }
}

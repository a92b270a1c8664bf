namespace Garretor.CIM.Entities.WorkLayouts
{
    /// <summary>
    /// 单元格显示参数
    /// </summary>
    public class WorkLayoutConfig
    {
        public int TablePanelRowCount { get; set; }

        public int TablePanelColumnCount { get; set; }

        /// <summary>
        /// 账物一致颜色（HTML 颜色字符串）
        /// </summary>
        public string BothColor { get; set; }

        /// <summary>
        /// 有物无账颜色
        /// </summary>
        public string ProdlOnlyColor { get; set; }

        /// <summary>
        /// 有账无物颜色
        /// </summary>
        public string DataOnlyColor { get; set; }

        /// <summary>
        /// 无账无物颜色
        /// </summary>
        public string EmptyColor { get; set; }

        /// <summary>
        /// 显示接收发送履历按钮
        /// </summary>
        public bool JobDataHistoryShow { get; set; }

        /// <summary>
        /// JobID 每行高度
        /// </summary>
        public int JobIDVisionHeight { get; set; }

        /// <summary>
        /// 槽位圆的边长
        /// </summary>
        public int JobDataInfoHeight { get; set; }
    }
}

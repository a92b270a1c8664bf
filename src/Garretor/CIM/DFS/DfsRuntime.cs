namespace Garretor.CIM.DFS
{
    /// <summary>
    /// DFS 运行时参数（由宿主程序设置）
    /// </summary>
    public static class DfsRuntime
    {
        /// <summary>
        /// 本地文件保留参数，未设置时为 null
        /// </summary>
        public static FilePersistOptions? FilePersistOptions { get; set; }
    }

    /// <summary>
    /// 本地文件保留参数
    /// </summary>
    public class FilePersistOptions
    {
        /// <summary>
        /// 清理本地文件的间隔（小时）
        /// </summary>
        public int DeleteLocalFileTimerInterval { get; set; }

        /// <summary>
        /// 本地文件保留天数
        /// </summary>
        public int LocalDurationDays { get; set; }
    }
}

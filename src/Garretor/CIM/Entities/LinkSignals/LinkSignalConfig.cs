namespace Garretor.CIM.Entities.LinkSignals
{
    /// <summary>
    /// 联机信号显示参数
    /// </summary>
    public class LinkSignalConfig
    {
        /// <summary>
        /// 显示上游联机
        /// </summary>
        public bool UpstreamInlineShow { get; set; }

        /// <summary>
        /// 显示下游联机
        /// </summary>
        public bool DownstreamInlineShow { get; set; }
    }
}

/*
 * Link signal contract for a machine with both an upstream and a downstream link, each with its
 * own pair of bit-scheme enums, so the four change events and the get and set pairs are typed
 * separately.
 */
using Garretor.Comms.Accessors;

namespace Garretor.CIM.Managers.LinkSignals
{
    /// <summary>
    /// 双向联机信号管理（由宿主程序实现）
    /// </summary>
    public interface ILinkSignalManager<TUpstreamUpStreamSignalBitScheme, TUpstreamDownstreamSignalBitScheme, TDownstreamUpStreamSignalBitScheme, TDownstreamDownstreamSignalBitScheme, TJobData> : ILinkSignalManager
        where TUpstreamUpStreamSignalBitScheme : Enum, new()
        where TUpstreamDownstreamSignalBitScheme : Enum, new()
        where TDownstreamUpStreamSignalBitScheme : Enum, new()
        where TDownstreamDownstreamSignalBitScheme : Enum, new()
    {
        /// <summary>
        /// Each event names the scheme that its LinkSignalChangedEventAgrs carries, so a handler
        /// receives the bit as that enum.
        /// </summary>
        event EventHandler<LinkSignalChangedEventAgrs<TUpstreamUpStreamSignalBitScheme>> UpstreamUpStreamSignalChanged;

        event EventHandler<LinkSignalChangedEventAgrs<TUpstreamDownstreamSignalBitScheme>> UpstreamDownstreamSignalChanged;

        event EventHandler<LinkSignalChangedEventAgrs<TDownstreamUpStreamSignalBitScheme>> DownstreamUpStreamSignalChanged;

        event EventHandler<LinkSignalChangedEventAgrs<TDownstreamDownstreamSignalBitScheme>> DownstreamDownstreamSignalChanged;

        /// <summary>
        /// Get and set take the downstream link's upstream scheme here and the upstream link's
        /// downstream scheme below; the other two schemes appear only in the events.
        /// </summary>
        ExecuteResult<bool> DownstreamLink_UpstreamSignalGet(TDownstreamUpStreamSignalBitScheme signalBitScheme);

        void DownstreamLink_UpstreamSignalSet(TDownstreamUpStreamSignalBitScheme signalBitScheme, bool signal);

        ExecuteResult<bool> UpstreamLink_DownstreamSignalGet(TUpstreamDownstreamSignalBitScheme signalBitScheme);

        void UpstreamLink_DownstreamSignalSet(TUpstreamDownstreamSignalBitScheme signalBitScheme, bool signal);
    }
}

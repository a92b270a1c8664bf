/*
 * Contracts a host implements to run the upstream and downstream link signals. The non-generic
 * part covers visibility, role, forced output and clearing. The generic part is typed by the
 * bit-scheme enums of the upstream and downstream signals, so callers get and set bits as enum
 * values.
 */
using Garretor.CIM.Entities.LinkSignals;
using Garretor.CIM.Entities.LinkSignals.Enums;
using Garretor.Comms.Accessors;

namespace Garretor.CIM.Managers.LinkSignals
{
    /// <summary>
    /// 联机信号管理（由宿主程序实现）
    /// </summary>
    public interface ILinkSignalManager
    {
        bool IsVisible { get; set; }

        LinkSignalConfig LinkSignalConfig { get; }

        LinkSignalType Identity { get; set; }

        bool IsForceOutput { get; set; }

        void SignalForceOutput(bool isForceOutput);

        void UpStreamSignalForceClear();

        void DownStreamSignalForceClear();
    }

    public interface ILinkSignalManager<TUpstreamSignalBitScheme, TDownstreamSignalBitScheme, TJobData> : ILinkSignalManager
        where TUpstreamSignalBitScheme : Enum, new()
        where TDownstreamSignalBitScheme : Enum, new()
    {
        /// <summary>
        /// Each event carries the changed bit as its scheme's enum value and its new state, so a
        /// handler needs no cast.
        /// </summary>
        event EventHandler<LinkSignalChangedEventAgrs<TUpstreamSignalBitScheme>> UpstreamSignalChanged;

        event EventHandler<LinkSignalChangedEventAgrs<TDownstreamSignalBitScheme>> DownstreamSignalChanged;

        ExecuteResult<bool> DownstreamLink_UpstreamSignalGet(TUpstreamSignalBitScheme signalBitScheme);

        void DownstreamLink_UpstreamSignalSet(TUpstreamSignalBitScheme signalBitScheme, bool signal);

        ExecuteResult<bool> UpstreamLink_DownstreamSignalGet(TDownstreamSignalBitScheme signalBitScheme);

        void UpstreamLink_DownstreamSignalSet(TDownstreamSignalBitScheme signalBitScheme, bool signal);
    }
}

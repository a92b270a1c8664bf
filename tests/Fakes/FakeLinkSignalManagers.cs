/*
 * Stands in for the link signal managers that a UcLinkSignal panel is built on. A shared base
 * records each call as a string in Calls and keeps written bits in Bits, so a test can read back
 * both what the panel did and what it wrote. Get and Set of either subclass go through that one
 * dictionary. Each subclass adds the events of its interface, plus Raise methods that fire them as
 * if a bit had changed, which lets a test drive the panel's lamps.
 */
using System.Collections.Generic;
using Garretor.CIM.Entities.LinkSignals;
using Garretor.CIM.Entities.LinkSignals.Enums;
using Garretor.CIM.Managers.LinkSignals;
using Garretor.Comms.Accessors;

namespace Garretor.CIM.UI.Tests.Fakes
{
    /// <summary>
    /// The one-way panel builds one row per member of these two enums, in declaration order, with
    /// the member name as lamp text, as the tests assert.
    /// </summary>
    public enum UpBits { ReceiveAble, Request, Complete }
    public enum DownBits { SendAble, Send }
    /// <summary>
    /// Enums for the two-way fake: the Up pairs give the rows while Identity is LinkSignalType.上游,
    /// and the Down pairs give them after switching to the other side.
    /// </summary>
    public enum UpUpBits { UpReceiveAble, UpRequest }
    public enum UpDownBits { UpSendAble, UpSend }
    public enum DownUpBits { DownReceiveAble, DownRequest }
    public enum DownDownBits { DownSendAble, DownSend }

    /// <summary>
    /// The members both manager interfaces share; records the calls and holds the written bits.
    /// </summary>
    public abstract class FakeLinkSignalManagerBase : ILinkSignalManager
    {
        /// <summary>
        /// Entries read like Get(Request) or Set(Request,True), built from the enum name and
        /// bool.ToString. Tests compare whole sequences, so every recorded call counts.
        /// </summary>
        public readonly List<string> Calls = new List<string>();
        /// <summary>
        /// Keys are boxed enums, and enum equality also compares types, so UpBits.ReceiveAble and
        /// DownBits.SendAble, both 0, stay separate entries.
        /// </summary>
        public readonly Dictionary<Enum, bool> Bits = new Dictionary<Enum, bool>();

        public bool IsVisible { get; set; }
        /// <summary>
        /// Both sides are shown by default, so the panel offers both radio buttons unless a test
        /// replaces the config.
        /// </summary>
        public LinkSignalConfig LinkSignalConfig { get; set; } = new LinkSignalConfig { UpstreamInlineShow = true, DownstreamInlineShow = true };
        public LinkSignalType Identity { get; set; } = LinkSignalType.UpStream;
        /// <summary>
        /// Plain property: SignalForceOutput below does not change it, so any change seen here was
        /// made by the caller setting it directly.
        /// </summary>
        public bool IsForceOutput { get; set; }

        public void SignalForceOutput(bool isForceOutput) => Calls.Add($"SignalForceOutput({isForceOutput})");
        public void UpStreamSignalForceClear() => Calls.Add("UpStreamSignalForceClear");
        public void DownStreamSignalForceClear() => Calls.Add("DownStreamSignalForceClear");

        /// <summary>
        /// An unset bit reads as false, because a failed TryGetValue short-circuits the &amp;&amp;.
        /// The panel's first test click on a fresh bit therefore writes true.
        /// </summary>
        protected ExecuteResult<bool> Get(Enum bit)
        {
            Calls.Add($"Get({bit})");
            return new ExecuteResult<bool> { Result = Bits.TryGetValue(bit, out var value) && value };
        }

        /// <summary>
        /// Overwrites any earlier value, so a second write of the same bit replaces the first.
        /// </summary>
        protected void Set(Enum bit, bool signal)
        {
            Calls.Add($"Set({bit},{signal})");
            Bits[bit] = signal;
        }

        /// <summary>
        /// Shared by the Raise methods of both subclasses to build the event args from a bit and
        /// its new value.
        /// </summary>
        protected static LinkSignalChangedEventAgrs<T> Args<T>(T bit, bool signal) =>
            new LinkSignalChangedEventAgrs<T> { LinkSignalBitScheme = bit, NewSignal = signal };
    }

    public class FakeLinkSignalManager : FakeLinkSignalManagerBase, ILinkSignalManager<UpBits, DownBits, object>
    {
        public event EventHandler<LinkSignalChangedEventAgrs<UpBits>> UpstreamSignalChanged;
        public event EventHandler<LinkSignalChangedEventAgrs<DownBits>> DownstreamSignalChanged;

        /// <summary>
        /// With no handler attached, the null-conditional invoke does nothing, so raising before
        /// the panel is shown has no effect.
        /// </summary>
        public void RaiseUpstream(UpBits bit, bool signal) => UpstreamSignalChanged?.Invoke(this, Args(bit, signal));
        public void RaiseDownstream(DownBits bit, bool signal) => DownstreamSignalChanged?.Invoke(this, Args(bit, signal));

        public ExecuteResult<bool> DownstreamLink_UpstreamSignalGet(UpBits bit) => Get(bit);
        public void DownstreamLink_UpstreamSignalSet(UpBits bit, bool signal) => Set(bit, signal);
        public ExecuteResult<bool> UpstreamLink_DownstreamSignalGet(DownBits bit) => Get(bit);
        public void UpstreamLink_DownstreamSignalSet(DownBits bit, bool signal) => Set(bit, signal);
    }

    public class FakeTwoWayLinkSignalManager : FakeLinkSignalManagerBase, ILinkSignalManager<UpUpBits, UpDownBits, DownUpBits, DownDownBits, object>
    {
        public event EventHandler<LinkSignalChangedEventAgrs<UpUpBits>> UpstreamUpStreamSignalChanged;
        public event EventHandler<LinkSignalChangedEventAgrs<UpDownBits>> UpstreamDownstreamSignalChanged;
        public event EventHandler<LinkSignalChangedEventAgrs<DownUpBits>> DownstreamUpStreamSignalChanged;
        public event EventHandler<LinkSignalChangedEventAgrs<DownDownBits>> DownstreamDownstreamSignalChanged;

        /// <summary>
        /// The overload is picked by the bit's enum type, and each overload fires a different one
        /// of the four events.
        /// </summary>
        public void Raise(UpUpBits bit, bool signal) => UpstreamUpStreamSignalChanged?.Invoke(this, Args(bit, signal));
        public void Raise(UpDownBits bit, bool signal) => UpstreamDownstreamSignalChanged?.Invoke(this, Args(bit, signal));
        public void Raise(DownUpBits bit, bool signal) => DownstreamUpStreamSignalChanged?.Invoke(this, Args(bit, signal));
        public void Raise(DownDownBits bit, bool signal) => DownstreamDownstreamSignalChanged?.Invoke(this, Args(bit, signal));

        /// <summary>
        /// Only DownUpBits and UpDownBits can be read or written here; in this fake, UpUp and
        /// DownDown bits reach the panel only through events.
        /// </summary>
        public ExecuteResult<bool> DownstreamLink_UpstreamSignalGet(DownUpBits bit) => Get(bit);
        public void DownstreamLink_UpstreamSignalSet(DownUpBits bit, bool signal) => Set(bit, signal);
        public ExecuteResult<bool> UpstreamLink_DownstreamSignalGet(UpDownBits bit) => Get(bit);
        public void UpstreamLink_DownstreamSignalSet(UpDownBits bit, bool signal) => Set(bit, signal);
    }
}

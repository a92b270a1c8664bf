/*
 * Builds the host-side shapes that a block monitor reads. An addresses class has packets pointing
 * at fixed CC-Link bit and word addresses, and an accessor pairs those addresses with a
 * PlcCommunicator. Plain block classes in the Ltm and Mtl namespaces hold the values. Every
 * address is made through At, which wraps an area and a register number in an Address.
 */
using Garretor.CIM.Entities.Monitor;
using Garretor.Comms;
using Garretor.Comms.Accessors;
using Garretor.Comms.Communicators.Addresses;

namespace Garretor.CIM.UI.Tests.Fakes
{
    public enum RunMode { Manual, Auto }

    /// <summary>
    /// An empty type whose only role is to satisfy ITriggerBlock.
    /// </summary>
    public class TriggerBlock : ITriggerBlock
    {
    }

    /// <summary>
    /// The host's addresses class as the block monitor sees it.
    /// </summary>
    public class MonitorAddresses
    {
        /// <summary>
        /// Action(0x10, 0x100) yields bits B 0x10 and B 0x11 and word W 0x100.
        /// </summary>
        public ActionAddressPacket<CCLinkAddress> ProcessDataReport { get; set; } = Action(0x10, 0x100);
        /// <summary>
        /// Two index packets: words W 0x200 with W 0x210, and W 0x300 with W 0x310.
        /// </summary>
        public IndexAddressPacket<CCLinkAddress>[] MaterialIndexes { get; set; } = { Index(0x200), Index(0x300) };
        public FunctionAddressPacket<CCLinkAddress> RecipeCheckCommand { get; set; } = new FunctionAddressPacket<CCLinkAddress>(At(CCLinkArea.B, 0x20), At(CCLinkArea.B, 0x21), At(CCLinkArea.W, 0x400), At(CCLinkArea.W, 0x410));
        /// <summary>
        /// A host type rather than a library packet, so its three addresses are set by name instead
        /// of through a constructor.
        /// </summary>
        public IndexedActionPacket ProcessDataCheck { get; set; } = new IndexedActionPacket { EventBit = At(CCLinkArea.B, 0x30), Index = At(CCLinkArea.W, 0x600), DataInput = At(CCLinkArea.W, 0x610) };

        public static Address<CCLinkAddress> At(CCLinkArea area, int address) =>
            new Address<CCLinkAddress> { Value = new CCLinkAddress { Area = area, Address = new RegisterAddress { Address = address } } };

        /// <summary>
        /// Takes the bit after the given one as its second bit, so the two bits are always
        /// adjacent.
        /// </summary>
        private static ActionAddressPacket<CCLinkAddress> Action(int bit, int word) =>
            new ActionAddressPacket<CCLinkAddress>(At(CCLinkArea.B, bit), At(CCLinkArea.B, bit + 1), At(CCLinkArea.W, word));

        /// <summary>
        /// The second word sits 0x10 after the first.
        /// </summary>
        private static IndexAddressPacket<CCLinkAddress> Index(int word) =>
            new IndexAddressPacket<CCLinkAddress>(At(CCLinkArea.W, word), At(CCLinkArea.W, word + 0x10));
    }

    /// <summary>
    /// A packet of the host's own with an event bit and an index word beside its data.
    /// </summary>
    public class IndexedActionPacket
    {
        public Address<CCLinkAddress> EventBit { get; set; }
        public Address<CCLinkAddress> Index { get; set; }
        public Address<CCLinkAddress> DataInput { get; set; }
    }

    /// <summary>
    /// The CIM accessor the host hands to the block monitor.
    /// </summary>
    public class CimAccessor
    {
        /// <summary>
        /// Both are created once per accessor and cannot be replaced, since the properties have no
        /// setters.
        /// </summary>
        public MonitorAddresses CimAddresses { get; } = new MonitorAddresses();
        public PlcCommunicator Communicator { get; } = new PlcCommunicator();
    }
}

namespace Garretor.CIM.UI.Tests.Fakes.Ltm
{
    public class ProcessDataReportBlock
    {
        public int Count { get; set; }
        public string Recipe { get; set; } = "";
        public RunMode Mode { get; set; }
    }

    public class ProcessDataCheckBlock
    {
        public int Count { get; set; }
    }

    public class MaterialIndexBlock
    {
        public string LotNo { get; set; } = "";
    }

    public class RecipeCheckBlock
    {
        public string Recipe { get; set; } = "";
    }
}

namespace Garretor.CIM.UI.Tests.Fakes.Mtl
{
    public class ProcessDataReportReplyBlock
    {
        public int Code { get; set; }
    }
}

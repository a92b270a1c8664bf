/*
 * Property-grid form of an index packet. An event index word and a data input each have an area
 * and an editable hex address, with a read-only local address beside them.
 */
using System.ComponentModel;
using Garretor.Comms;

namespace Garretor.CIM.UI.UserControls.Others.Addresses
{
    /// <summary>
    /// IndexAddressPacket in the property grid; addresses are hexadecimal text.
    /// </summary>
    public class SetIndexAddressPacket
    {
        public CCLinkArea EventIndexArea { get; set; }
        public string EventIndexAddress { get; set; }
        [ReadOnly(true)]
        public string LocalIndexAddress { get; set; }

        public CCLinkArea DataInputArea { get; set; }
        public string DataInputAddress { get; set; }
        [ReadOnly(true)]
        public string LocalInputAddress { get; set; }
    }
}

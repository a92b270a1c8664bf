/*
 * Property-grid form of an action packet. The event bit, its acknowledge and the data input each
 * have an area and a hex address to edit, with a read-only local address beside them.
 */
using System.ComponentModel;
using Garretor.Comms;

namespace Garretor.CIM.UI.UserControls.Others.Addresses
{
    /// <summary>
    /// ActionAddressPacket in the property grid; addresses are hexadecimal text.
    /// </summary>
    public class SetActionAddressPacket
    {
        public CCLinkArea EventBitArea { get; set; }
        public string EventBitAddress { get; set; }
        [ReadOnly(true)]
        public string LocalBitAddress { get; set; }

        public CCLinkArea EventAckArea { get; set; }
        public string EventAckAddress { get; set; }
        [ReadOnly(true)]
        public string LocalAckAddress { get; set; }

        public CCLinkArea DataInputArea { get; set; }
        public string DataInputAddress { get; set; }
        [ReadOnly(true)]
        public string LocalInputAddress { get; set; }
    }
}

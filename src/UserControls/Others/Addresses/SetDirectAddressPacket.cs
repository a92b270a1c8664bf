using System.ComponentModel;
using Garretor.Comms;

namespace Garretor.CIM.UI.UserControls.Others.Addresses
{
    /// <summary>
    /// DirectAddressPacket in the property grid; the address is hexadecimal text.
    /// </summary>
    public class SetDirectAddressPacket
    {
        public CCLinkArea DataInputArea { get; set; }
        public string DataInputAddress { get; set; }
        [ReadOnly(true)]
        public string LocalInputAddress { get; set; }
    }
}

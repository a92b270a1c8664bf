/*
 * Opens a window filled by the CC-Link address editor and runs the message loop until the window
 * closes. The editor is told which class holds the host's address packets, and it gets one offset
 * for the W area.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Garretor.CIM.UI.UserControls.Others.Addresses;
using Garretor.Comms;
using Garretor.Comms.Communicators.Addresses;

namespace AddressEditorExample
{
    /// <summary>
    /// The host's addresses class: one property per packet, read from cim-addresses.json.
    /// </summary>
    public class CimAddresses
    {
        public ActionAddressPacket<CCLinkAddress> ProcessDataReport { get; set; }
        public IndexAddressPacket<CCLinkAddress>[] MaterialIndexes { get; set; }
        public FunctionAddressPacket<CCLinkAddress> RecipeCheckCommand { get; set; }
        public DirectAddressPacket<CCLinkAddress> EquipmentStatus { get; set; }
    }

    internal static class Program
    {
        /// <summary>
        /// Windows Forms needs the UI thread in a single-threaded apartment, or controls that use
        /// COM, such as dialogs and the clipboard, can fail.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            var form = new Form { Text = "CIM Address", Width = 900, Height = 560 };
            form.Controls.Add(new UcCCLinkAddress
            {
                Dock = DockStyle.Fill,
                CimAddressesType = typeof(CimAddresses),
                // The word area of this PLC starts at 1000 (hex).
                AddressOffset = new List<object> { new CCLinkAddress { Area = CCLinkArea.W, Address = new RegisterAddress { Address = 0x1000 } } },
            });
            Application.Run(form);
        }
    }
}

/*
 * Drives the address block monitor form over a CimAccessor whose communicator is filled beforehand
 * with bits, indexes and data blocks. Each run opens the monitor, picks the LTM or MTL side and an
 * address packet, and presses Execute. The results land in two trees: one holds the handshake bit
 * or index of each packet entry, and the other holds the data block decoded for that entry, each
 * property shown as type, name and value. Other tests cover live refresh and the word-list
 * distance the form exposes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Garretor.CIM.UI.Forms.Other.Monitor;
using Garretor.CIM.UI.Tests.Fakes;
using Garretor.CIM.UI.Tests.Fakes.Ltm;
using Garretor.Comms;

namespace Garretor.CIM.UI.Tests
{
    public class BlockMonitorTests
    {
        /// <summary>
        /// One accessor per test instance; the values written to its communicator before the form
        /// opens are what the monitor reads.
        /// </summary>
        private readonly CimAccessor _accessor = new CimAccessor();

        /// <summary>
        /// Writes go to W unless an area is given; event and acknowledge bits are written to B.
        /// </summary>
        private void Write(int address, object value, CCLinkArea area = CCLinkArea.W) =>
            _accessor.Communicator.Write(MonitorAddresses.At(area, address).Value, value);

        /// <summary>
        /// Opens the monitor, chooses the block type and the address, runs 监听, then closes it.
        /// </summary>
        private void Monitor(int blockType, string address, Action<FrmPopupAddressBlockMonitor<TriggerBlock>, TreeView, TreeView> check)
        {
            var form = NewMonitor();
            try
            {
                // The form is shown and pumped once before its combo boxes are set, since the
                // selection relies on the lists the form fills.
                form.Show();
                Ui.Pump();
                Ui.Field<ComboBox>(form, "cbbBlockType").SelectedIndex = blockType;
                var names = Ui.Field<ComboBox>(form, "cbbEventName");
                // FindIndex gives -1 for a name that is not listed, and that clears the combo box
                // selection.
                names.SelectedIndex = names.Items.Cast<KeyValuePair<string, PropertyInfo>>().ToList().FindIndex(p => p.Key == address);
                Ui.Field<Button>(form, "btnExecute").PerformClick();
                check(form, Ui.Field<TreeView>(form, "tvBlockEvent"), Ui.Field<TreeView>(form, "tvBlockData"));
            }
            finally
            {
                // Closing in finally keeps a failed check from leaving the form open.
                form.Close();
            }
        }

        /// <summary>
        /// The monitor gets the name of the assembly that holds the block types, plus the
        /// namespaces of the LTM blocks (ProcessDataReportBlock's) and the MTL blocks
        /// (ProcessDataReportReplyBlock's).
        /// </summary>
        private FrmPopupAddressBlockMonitor<TriggerBlock> NewMonitor() =>
            new FrmPopupAddressBlockMonitor<TriggerBlock>(_accessor, typeof(TriggerBlock).Assembly.GetName().Name,
                typeof(ProcessDataReportBlock).Namespace, typeof(Fakes.Mtl.ProcessDataReportReplyBlock).Namespace, 50);

        private static string[] Texts(TreeNode node) => node.Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();

        [Fact]
        public void Listening_on_a_single_packet_shows_its_bit_and_the_matched_block()
        {
            // B 0x10 and W 0x100 are where the assertions below expect ProcessDataReport's event
            // bit and its data.
            Write(0x10, true, CCLinkArea.B);
            Write(0x100, new ProcessDataReportBlock { Count = 12, Recipe = "R-7", Mode = RunMode.Auto });
            Monitor(0, "ProcessDataReport", (form, events, data) =>
            {
                Assert.Equal(new[] { "ProcessDataReport", "MaterialIndexes", "RecipeCheckCommand", "ProcessDataCheck" },
                    Ui.Field<ComboBox>(form, "cbbEventName").Items.Cast<KeyValuePair<string, PropertyInfo>>().Select(p => p.Key));
                Assert.Equal(new[] { "LTM", "MTL" }, Ui.Field<ComboBox>(form, "cbbBlockType").Items.Cast<string>());
                Assert.Equal("TriggerBlock", Assert.Single(events.Nodes.Cast<TreeNode>()).Text);
                Assert.Equal(new[] { "【ReqBit】True" }, Texts(events.Nodes[0]));
                // The data node is named after the block type read, ProcessDataReportBlock, whose
                // word list differs from the packet name's by one word (Block).
                Assert.Equal("ProcessDataReportBlock", Assert.Single(data.Nodes.Cast<TreeNode>()).Text);
                // Each property reads as <type>【name】value, and an enum shows its number and name,
                // so Auto appears as 1:Auto.
                Assert.Equal(new[] { "<Int32>【Count】12", "<String>【Recipe】R-7", "<Enum>【Mode】1:Auto" }, Texts(data.Nodes[0]));

                // A property without a value leaves the rest of the block in the tree.
                Write(0x100, new ProcessDataReportBlock { Count = 3, Recipe = null, Mode = RunMode.Manual });
                // Pressing Execute again reads the data anew; the null Recipe shows as an empty
                // value, and Manual shows as 0.
                Ui.Field<Button>(form, "btnExecute").PerformClick();
                Assert.Equal(new[] { "<Int32>【Count】3", "<String>【Recipe】", "<Enum>【Mode】0:Manual" }, Texts(data.Nodes[0]));
            });
        }

        [Fact]
        public void Listening_on_an_array_numbers_its_entries()
        {
            // Only the first entry's index (W 0x200) and the second entry's data (W 0x310) are
            // written, so the second index reads 0.
            Write(0x200, 5);
            Write(0x310, new MaterialIndexBlock { LotNo = "L-2" });
            Monitor(0, "MaterialIndexes", (form, events, data) =>
            {
                // Array entries are numbered from 1 in both trees.
                Assert.Equal(new[] { "TriggerBlock-1", "TriggerBlock-2" }, events.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(new[] { "【ReqIndex】5" }, Texts(events.Nodes[0]));
                Assert.Equal(new[] { "【ReqIndex】0" }, Texts(events.Nodes[1]));
                Assert.Equal(new[] { "MaterialIndexBlock-1", "MaterialIndexBlock-2" }, data.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(new[] { "<String>【LotNo】L-2" }, Texts(data.Nodes[1]));
            });
        }

        [Fact]
        public void Command_addresses_and_MTL_blocks_show_the_acknowledge_side()
        {
            // For a function packet, the LTM side shows the acknowledge bit (B 0x21) and the data
            // returned with it (W 0x410).
            Write(0x21, true, CCLinkArea.B);
            Write(0x410, new RecipeCheckBlock { Recipe = "R-9" });
            Monitor(0, "RecipeCheckCommand", (form, events, data) =>
            {
                Assert.Equal(new[] { "【AckBit】True" }, Texts(events.Nodes[0]));
                Assert.Equal(new[] { "<String>【Recipe】R-9" }, Texts(Assert.Single(data.Nodes.Cast<TreeNode>())));
            });
            // On the MTL side, ProcessDataReport shows only its acknowledge bit, which was never
            // written and so reads False, and no data block.
            Monitor(1, "ProcessDataReport", (form, events, data) =>
            {
                Assert.Equal(new[] { "【AckBit】False" }, Texts(Assert.Single(events.Nodes.Cast<TreeNode>())));
                Assert.Empty(data.Nodes);
            });
        }

        [Fact]
        public void Live_refresh_follows_the_plc_until_unchecked()
        {
            Write(0x100, new ProcessDataReportBlock { Count = 1 });
            Monitor(0, "ProcessDataReport", (form, events, data) =>
            {
                var live = Ui.Field<CheckBox>(form, "cbLiveUpdate");
                // While live update is checked, Execute is disabled and the trees follow later
                // writes without another click.
                live.Checked = true;
                Assert.False(Ui.Field<Button>(form, "btnExecute").Enabled);

                Write(0x100, new ProcessDataReportBlock { Count = 2 });
                Write(0x10, true, CCLinkArea.B);
                Ui.PumpUntil(() => data.Nodes[0].Nodes[0].Text == "<Int32>【Count】2");
                Assert.Equal("<Int32>【Count】2", data.Nodes[0].Nodes[0].Text);
                Assert.Equal("【ReqBit】True", events.Nodes[0].Nodes[0].Text);

                // After unchecking, the Count 3 write is not picked up during Pump(200), and
                // Execute is enabled again.
                live.Checked = false;
                Write(0x100, new ProcessDataReportBlock { Count = 3 });
                Ui.Pump(200);
                Assert.Equal("<Int32>【Count】2", data.Nodes[0].Nodes[0].Text);
                Assert.True(Ui.Field<Button>(form, "btnExecute").Enabled);
            });

            // A packet with both a bit and an index keeps each on its own node.
            Write(0x30, true, CCLinkArea.B);
            // ProcessDataCheck has both a bit (B 0x30) and an index (W 0x600), with its data at W
            // 0x610; the event tree keeps one node for each, bit first.
            Write(0x600, 7);
            Monitor(0, "ProcessDataCheck", (form, events, data) =>
            {
                Assert.Equal(new[] { "【ReqBit】True", "【ReqIndex】7" }, events.Nodes.Cast<TreeNode>().Select(n => n.Nodes[0].Text));
                Ui.Field<CheckBox>(form, "cbLiveUpdate").Checked = true;
                Write(0x30, false, CCLinkArea.B);
                Write(0x600, 8);
                Write(0x610, new ProcessDataCheckBlock { Count = 4 });
                Ui.PumpUntil(() => data.Nodes[0].Nodes[0].Text == "<Int32>【Count】4");
                Assert.Equal(new[] { "【ReqBit】False", "【ReqIndex】8" }, events.Nodes.Cast<TreeNode>().Select(n => n.Nodes[0].Text));
            });
        }

        [Fact]
        public void Levenshtein_distance_counts_the_words_outside_the_common_subsequence()
        {
            // The form is created but never shown, and the using statement disposes it.
            using var form = NewMonitor();
            // The expected values count the words of either list that fall outside their longest
            // common subsequence. For example, [Process, Data, Check, Block] and [Process, Data,
            // Report] share 2 words, which leaves 2 + 1 = 3, where a substitution-based count
            // would give 2. Likewise [Data, Process] shares only 1 word with the second list,
            // which leaves 1 + 2 = 3.
            Assert.Equal(0, form.Levenshtein_Distance(new[] { "Process", "Data" }, new[] { "Process", "Data" }));
            Assert.Equal(1, form.Levenshtein_Distance(new[] { "Process", "Data", "Report", "Block" }, new[] { "Process", "Data", "Report" }));
            Assert.Equal(3, form.Levenshtein_Distance(new[] { "Process", "Data", "Check", "Block" }, new[] { "Process", "Data", "Report" }));
            Assert.Equal(3, form.Levenshtein_Distance(new[] { "Data", "Process" }, new[] { "Process", "Data", "Report" }));
        }
    }
}

/*
 * Exercises the CC-Link address editor against a JSON file of CIM address packets, which is
 * written into a fresh temporary working directory. Each editor is built over TestCimAddresses
 * with a single W-area offset of 0x1000, and every check waits for the tree to load before it
 * reads private controls by name. Selecting a tree node hands that node's wrapper object to the
 * property grid. Edits made through the wrapper are saved back to the file, and Refresh reads the
 * file again. The last test checks the offset arithmetic and the hex address converter without any
 * form.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Windows.Forms;
using Garretor.CIM.Managers.Addresses;
using Garretor.CIM.UI.UserControls.Others.Addresses;
using Garretor.Comms;
using Garretor.Comms.Communicators.Addresses;

namespace Garretor.CIM.UI.Tests
{
    /// <summary>
    /// Gives the editor one packet of each of the four kinds, with the index packets as an array,
    /// so the tree and the JSON cover action, index, function and direct packets; the property
    /// names become the node texts.
    /// </summary>
    public class TestCimAddresses
    {
        public ActionAddressPacket<CCLinkAddress> ProcessDataReport { get; set; }
        public IndexAddressPacket<CCLinkAddress>[] MaterialIndexes { get; set; }
        public FunctionAddressPacket<CCLinkAddress> RecipeCheckCommand { get; set; }
        public DirectAddressPacket<CCLinkAddress> EquipmentStatus { get; set; }
    }

    public class AddressEditorTests : IDisposable
    {
        /// <summary>
        /// Addresses are four-digit hex strings. B entries are bits and W entries are words, and
        /// only the W ones are moved by the 0x1000 offset in the local columns asserted below.
        /// </summary>
        private const string Json = @"{
  ""ProcessDataReport"": { ""EventBit"": { ""Value"": { ""Area"": ""B"", ""Address"": ""0010"" } }, ""EventAck"": { ""Value"": { ""Area"": ""B"", ""Address"": ""0011"" } }, ""DataInput"": { ""Value"": { ""Area"": ""W"", ""Address"": ""0100"" } } },
  ""MaterialIndexes"": [
    { ""Index"": { ""Value"": { ""Area"": ""W"", ""Address"": ""0200"" } }, ""DataInput"": { ""Value"": { ""Area"": ""W"", ""Address"": ""0210"" } } },
    { ""Index"": { ""Value"": { ""Area"": ""W"", ""Address"": ""0300"" } }, ""DataInput"": { ""Value"": { ""Area"": ""W"", ""Address"": ""0310"" } } }
  ],
  ""RecipeCheckCommand"": { ""EventBit"": { ""Value"": { ""Area"": ""B"", ""Address"": ""0020"" } }, ""EventAck"": { ""Value"": { ""Area"": ""B"", ""Address"": ""0021"" } }, ""DataInput"": { ""Value"": { ""Area"": ""W"", ""Address"": ""0400"" } }, ""DataReturn"": { ""Value"": { ""Area"": ""W"", ""Address"": ""0410"" } } },
  ""EquipmentStatus"": { ""DataInput"": { ""Value"": { ""Area"": ""W"", ""Address"": ""0500"" } } }
}";

        /// <summary>
        /// The working directory belongs to the whole process, so it is saved here and restored in
        /// Dispose; the editor is expected to read and write cim-addresses.json in that directory.
        /// </summary>
        private readonly string _oldDirectory = Environment.CurrentDirectory;
        private readonly string _file;

        public AddressEditorTests()
        {
            // A GUID-named folder per test instance keeps each test's file apart, and the file is
            // written before any editor exists, so the first load sees this JSON.
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
            _file = Path.Combine(dir, "cim-addresses.json");
            File.WriteAllText(_file, Json);
        }

        public void Dispose() => Environment.CurrentDirectory = _oldDirectory;

        /// <summary>
        /// Builds and shows the editor, then pumps messages until the tree has its root, since
        /// every assertion reads the loaded tree.
        /// </summary>
        private static Form ShowEditor(out UcCCLinkAddress editor, out TreeView tree)
        {
            editor = new UcCCLinkAddress
            {
                CimAddressesType = typeof(TestCimAddresses),
                AddressOffset = new List<object> { new CCLinkAddress { Area = CCLinkArea.W, Address = new RegisterAddress { Address = 0x1000 } } },
            };
            var form = Ui.Show(editor);
            // An out parameter cannot be used inside a lambda, so the tree is copied to the local
            // view for the PumpUntil condition.
            var view = tree = Ui.Field<TreeView>(editor, "tvCimAddress");
            Ui.PumpUntil(() => view.Nodes.Count > 0);
            return form;
        }

        /// <summary>
        /// Setting SelectedNode goes through the editor's own selection handling. Every node Tag
        /// this is called with, the array node included, must be a SetAddressModel, or the cast
        /// throws.
        /// </summary>
        private static object Select(TreeView tree, TreeNode node)
        {
            tree.SelectedNode = node;
            return ((SetAddressModel)node.Tag).PropertyObject;
        }

        [Fact]
        public void Load_shows_the_file_as_a_tree_and_a_node_in_the_grid()
        {
            using (ShowEditor(out var editor, out var tree))
            {
                var root = tree.Nodes[0];
                Assert.Equal("CimAddresses", root.Text);
                // An array property gets a [] suffix, and each of its entries repeats the plain
                // property name.
                Assert.Equal(new[] { "ProcessDataReport", "MaterialIndexes[]", "RecipeCheckCommand", "EquipmentStatus" },
                    root.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(new[] { "MaterialIndexes", "MaterialIndexes" }, root.Nodes[1].Nodes.Cast<TreeNode>().Select(n => n.Text));

                var action = (SetActionAddressPacket)Select(tree, root.Nodes[0]);
                Assert.Same(action, Ui.Field<PropertyGrid>(editor, "ppgCimAddress").SelectedObject);
                // B addresses are not offset, so the local bit address stays 0010; the W data
                // input 0x0100 plus 0x1000 gives 1100.
                Assert.Equal((CCLinkArea.B, "0010", "0010"), (action.EventBitArea, action.EventBitAddress, action.LocalBitAddress));
                Assert.Equal((CCLinkArea.W, "0100", "1100"), (action.DataInputArea, action.DataInputAddress, action.LocalInputAddress));

                // The second entry's index 0x0300 plus 0x1000 gives 1300, and Delete is available
                // on an array entry.
                var index = (SetIndexAddressPacket)Select(tree, root.Nodes[1].Nodes[1]);
                Assert.Equal(("0300", "1300"), (index.EventIndexAddress, index.LocalIndexAddress));
                Assert.True(Ui.Field<Button>(editor, "btnDelete").Enabled);

                // The array node itself puts nothing in the grid and allows Add but not Delete.
                Select(tree, root.Nodes[1]);
                Assert.Null(Ui.Field<PropertyGrid>(editor, "ppgCimAddress").SelectedObject);
                Assert.True(Ui.Field<Button>(editor, "btnAdd").Enabled);
                Assert.False(Ui.Field<Button>(editor, "btnDelete").Enabled);
            }
        }

        [Fact]
        public void Edit_add_delete_then_save_writes_the_file_and_refresh_reads_it_back()
        {
            using (ShowEditor(out var editor, out var tree))
            {
                var root = tree.Nodes[0];
                ((SetActionAddressPacket)Select(tree, root.Nodes[0])).DataInputAddress = "1A2B";

                // Add on the array node appends a third entry at Nodes[2]. Deleting Nodes[0]
                // (0200) then leaves 0300 and the new entry, in that order.
                Select(tree, root.Nodes[1]);
                Ui.Field<Button>(editor, "btnAdd").PerformClick();
                var added = (SetIndexAddressPacket)Select(tree, root.Nodes[1].Nodes[2]);
                // ABC is saved as 0ABC, padded to four hex digits.
                added.EventIndexAddress = "ABC";
                added.DataInputArea = CCLinkArea.W;
                Select(tree, root.Nodes[1].Nodes[0]);
                Ui.Field<Button>(editor, "btnDelete").PerformClick();

                // What Save does before its message box.
                Assert.True((bool)Ui.Call(editor, "GetCimAddresses"));
                // The save task is waited on by pumping messages until it completes, not by
                // blocking the UI thread.
                var save = Ui.Field<AddressManager>(editor, "_addressManager").SaveAsync();
                Ui.PumpUntil(() => save.IsCompleted);

                using (var saved = JsonDocument.Parse(File.ReadAllText(_file)))
                {
                    // The edited address comes back exactly as typed, and the W area it had in the
                    // file is kept.
                    var report = saved.RootElement.GetProperty("ProcessDataReport").GetProperty("DataInput").GetProperty("Value");
                    Assert.Equal("1A2B", report.GetProperty("Address").GetString());
                    Assert.Equal("W", report.GetProperty("Area").GetString());
                    var indexes = saved.RootElement.GetProperty("MaterialIndexes").EnumerateArray()
                        .Select(p => p.GetProperty("Index").GetProperty("Value").GetProperty("Address").GetString());
                    Assert.Equal(new[] { "0300", "0ABC" }, indexes);
                }

                // The file is changed behind the editor, so Refresh must read from disk.
                // EquipmentStatus then shows 0777, locally 1777, and the array has the file's two
                // entries again.
                File.WriteAllText(_file, Json.Replace("\"0500\"", "\"0777\""));
                Ui.Field<Button>(editor, "btnRefresh").PerformClick();
                // The wait needs all four top-level nodes, so a root that appears before its
                // children does not end it.
                Ui.PumpUntil(() => tree.Nodes.Count > 0 && tree.Nodes[0].Nodes.Count == 4);
                var status = (SetDirectAddressPacket)Select(tree, tree.Nodes[0].Nodes[3]);
                Assert.Equal(("0777", "1777"), (status.DataInputAddress, status.LocalInputAddress));
                Assert.Equal(2, tree.Nodes[0].Nodes[1].Nodes.Count);
            }
        }

        [Fact]
        public void Offsets_apply_per_area_and_the_converter_keeps_address_and_bit()
        {
            var offsets = new OffsetManager(new List<object>
            {
                new CCLinkAddress { Area = CCLinkArea.W, Address = new RegisterAddress { Address = 0x1000 } },
            });
            // A local helper that wraps an area and a register number in an Address.
            Address<CCLinkAddress> At(CCLinkArea area, int address) =>
                new Address<CCLinkAddress> { Value = new CCLinkAddress { Area = area, Address = new RegisterAddress { Address = address } } };
            // Offsets match by area. The single W offset of 0x1000 turns W 0x1A into 101A, B 0x1A
            // stays 001A, and a null offset list changes nothing.
            Assert.Equal("101A", offsets.GetOffsetAddressValue(At(CCLinkArea.W, 0x1A), "X4"));
            Assert.Equal("001A", offsets.GetOffsetAddressValue(At(CCLinkArea.B, 0x1A), "X4"));
            Assert.Equal("001A", new OffsetManager(null).GetOffsetAddressValue(At(CCLinkArea.W, 0x1A), "X4"));

            var options = new JsonSerializerOptions();
            // The converter writes the address in X4 hex and appends a dot and the bit in hex only
            // when BitLocation is nonzero. So (0x1A2B, 15) becomes 1A2B.F and (0x1A, 0) becomes
            // 001A, and reading both back restores the same pairs.
            options.Converters.Add(new JsonRegisterAddressConverter("X4"));
            var json = JsonSerializer.Serialize(new[] { new RegisterAddress { Address = 0x1A2B, BitLocation = 0xF }, new RegisterAddress { Address = 0x1A } }, options);
            Assert.Equal("[\"1A2B.F\",\"001A\"]", json);
            var back = JsonSerializer.Deserialize<RegisterAddress[]>(json, options);
            Assert.Equal(new[] { (0x1A2B, 0xF), (0x1A, 0) }, back.Select(a => (a.Address, a.BitLocation)));
        }
    }
}

/*
 * Tests the work-layout user control in both its seven-type-argument and six-type-argument generic
 * forms, each built on a FakeWorkLayoutsManager and shown on a form by Ui.Show. Helpers reach
 * private fields by name through Ui.Field and call protected handlers through Ui.Call, so the
 * tests break if names such as _mainTablePanel, flpJobDatas or tlpJobIDs change. Dialogs the
 * control opens are collected in the static RecordingDialog.Opened list, which tests clear before
 * counting. The assertions expect five units of two slots each, so a flat slot index i belongs to
 * unit i / 2, slot i % 2.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Garretor.CIM.Entities.WorkLayouts;
using Garretor.CIM.UI.Forms;
using Garretor.CIM.UI.Tests.Fakes;
using Garretor.CIM.UI.UserControls.WorkLayouts;
using Garretor.Windows.Forms;

namespace Garretor.CIM.UI.Tests
{
    public class WorkLayoutTests
    {
        /// <summary>
        /// ButtonNames and DialogTypes are parallel arrays: clicking the buttons in this order
        /// should open exactly these dialog types in the same order.
        /// </summary>
        private static readonly string[] ButtonNames = { "btnRemove", "btnRecovery", "btnRequest", "btnJobDataHistory", "btnTransfer" };
        private static readonly Type[] DialogTypes = { typeof(RemoveDialog), typeof(RecoveryDialog), typeof(RequestDialog), typeof(HistoryDialog), typeof(TransferDialog) };

        /// <summary>
        /// Only this form takes UpdateDialog as a type argument, so the double-click and
        /// update-menu test uses it alone.
        /// </summary>
        private static UserControl Layout7(FakeWorkLayoutsManager manager) =>
            new UcWorkLayout<Job, UpdateDialog, RemoveDialog, RecoveryDialog, RequestDialog, HistoryDialog, TransferDialog>(manager);

        private static UserControl Layout6(FakeWorkLayoutsManager manager) =>
            new UcWorkLayout<Job, RemoveDialog, RecoveryDialog, RequestDialog, HistoryDialog, TransferDialog>(manager);

        /// <summary>
        /// Returns the grid's children in Controls order; tests assume that order matches the
        /// manager's unit order.
        /// </summary>
        private static Control[] Units(Control layout) => Ui.Field<TableLayoutPanel>(layout, "_mainTablePanel").Controls.Cast<Control>().ToArray();
        private static Control[] Slots(Control unit) => Ui.Field<FlowLayoutPanel>(unit, "flpJobDatas").Controls.Cast<Control>().ToArray();
        private static string[] SlotLabels(Control unit) => Ui.Field<TableLayoutPanel>(unit, "tlpJobIDs").Controls.Cast<Control>().Select(c => c.Text).ToArray();
        /// <summary>
        /// Uses dynamic because the slot's concrete type is not named here, so IsSelected is
        /// resolved at run time.
        /// </summary>
        private static bool Selected(Control slot) => (bool)((dynamic)slot).IsSelected;

        /// <summary>
        /// Calls the protected OnMouseClick directly with one click at (5, 5), skipping real mouse
        /// input.
        /// </summary>
        private static void Click(Control slot, MouseButtons button = MouseButtons.Left) =>
            Ui.Call(slot, "OnMouseClick", new MouseEventArgs(button, 1, 5, 5, 0));

        /// <summary>
        /// true runs a test on Layout7, false on Layout6.
        /// </summary>
        public static TheoryData<bool> BothLayouts => new TheoryData<bool> { true, false };

        [Theory]
        [MemberData(nameof(BothLayouts))]
        public void Grid_is_built_from_the_manager_and_follows_visibility(bool sevenParameters)
        {
            var manager = new FakeWorkLayoutsManager();
            var layout = sevenParameters ? Layout7(manager) : Layout6(manager);
            using (var form = Ui.Show(layout))
            {
                var grid = Ui.Field<TableLayoutPanel>(layout, "_mainTablePanel");
                var units = Units(layout);
                Assert.Equal(new[] { "U1", "U2", "U3", "U4", "U5" }, units.Select(u => Ui.Field<Label>(u, "lblInfo").Text));
                // Five units fill a three-column grid row by row, so unit 3 wraps to (0, 1) and
                // unit 4 to (1, 1).
                Assert.Equal(new[] { (0, 0), (1, 0), (2, 0), (0, 1), (1, 1) },
                    units.Select(u => grid.GetCellPosition(u)).Select(p => (p.Column, p.Row)));
                // Each label shows the slot number in brackets followed by the job ID; an empty
                // slot shows only its number.
                Assert.Equal(new[] { "[1]J31", "[2]" }, SlotLabels(units[2]));
                Assert.All(units, u => Assert.Equal(2, Slots(u).Length));

                // ToArgb compares only the colour channels, not how the Color value was created.
                Assert.Equal(Color.Lime.ToArgb(), Ui.Field<SignalLabel>(layout, "slBoth").SignalColor.ToArgb());
                Assert.Equal(Color.Orange.ToArgb(), Ui.Field<SignalLabel>(layout, "slProdlOnly").SignalColor.ToArgb());
                Assert.Equal(Color.Silver, Ui.Field<SignalLabel>(layout, "slDataOnly").SignalColor);
                Assert.True(Ui.Field<Button>(layout, "btnJobDataHistory").Visible);

                // Baselines are captured so that hiding and then showing the control must add
                // exactly one stop and one start.
                Assert.True(manager.Starts > 0);
                var (starts, stops) = (manager.Starts, manager.Stops);
                layout.Visible = false;
                Assert.Equal(stops + 1, manager.Stops);
                layout.Visible = true;
                Assert.Equal(starts + 1, manager.Starts);
            }
        }

        [Theory]
        [MemberData(nameof(BothLayouts))]
        public void History_button_follows_the_config(bool sevenParameters)
        {
            var manager = new FakeWorkLayoutsManager();
            manager.Config.JobDataHistoryShow = false;
            var layout = sevenParameters ? Layout7(manager) : Layout6(manager);
            using (Ui.Show(layout))
            {
                Assert.False(Ui.Field<Button>(layout, "btnJobDataHistory").Visible);
            }
        }

        [Theory]
        [MemberData(nameof(BothLayouts))]
        public void Buttons_open_their_dialogs_in_manual_mode_only(bool sevenParameters)
        {
            // With AutoMode on, every button click is expected to open nothing.
            var manager = new FakeWorkLayoutsManager { AutoMode = true };
            var layout = sevenParameters ? Layout7(manager) : Layout6(manager);
            using (Ui.Show(layout))
            {
                RecordingDialog.Opened.Clear();
                foreach (var name in ButtonNames)
                {
                    Ui.Field<Button>(layout, name).PerformClick();
                }
                Assert.Empty(RecordingDialog.Opened);

                manager.AutoMode = false;
                // Selects the first slot of the second unit so the dialogs opened next have a
                // selected job data to receive.
                Click(Slots(Units(layout)[1])[0]);
                foreach (var name in ButtonNames)
                {
                    Ui.Field<Button>(layout, name).PerformClick();
                }
                Assert.Equal(DialogTypes, RecordingDialog.Opened.Select(d => d.GetType()));
                // For the six-parameter form, each dialog must also get the very manager, unit
                // list and selected job data instances.
                if (!sevenParameters)
                {
                    Assert.All(RecordingDialog.Opened, d =>
                    {
                        Assert.Same(manager, d.FrmWorkLayoutsManager);
                        Assert.Same(manager.Units, d.FrmDispUnitInfos);
                        Assert.Same(manager.Units[1].JobDataInfos[0], d.FrmSelectedJobDataInfo);
                    });
                }
            }
        }

        [Theory]
        [MemberData(nameof(BothLayouts))]
        public void Clicking_a_slot_selects_it_alone(bool sevenParameters)
        {
            var manager = new FakeWorkLayoutsManager();
            var layout = sevenParameters ? Layout7(manager) : Layout6(manager);
            using (Ui.Show(layout))
            {
                var all = Units(layout).SelectMany(Slots).ToArray();
                // Ten slots means all[7] is unit 3, slot 1 (7 = 3 × 2 + 1), which is the info the
                // manager should report as selected.
                Assert.Equal(10, manager.Slots.Count);

                Click(all[0]);
                Click(all[7]);

                // Clicking a second slot must clear the first, leaving only index 7 selected.
                Assert.Equal(new[] { 7 }, Enumerable.Range(0, all.Length).Where(i => Selected(all[i])));
                Assert.Same(manager.Units[3].JobDataInfos[1], manager.SelectedJobDataInfo);
            }
        }

        [Theory]
        [MemberData(nameof(BothLayouts))]
        public void DataChanged_updates_that_unit_alone(bool sevenParameters)
        {
            var manager = new FakeWorkLayoutsManager();
            var layout = sevenParameters ? Layout7(manager) : Layout6(manager);
            using (Ui.Show(layout))
            {
                // Raising this unit is expected to redraw units[1] while units[0] keeps its
                // labels, so only the matching unit is updated.
                var changed = FakeWorkLayoutsManager.Unit(2);
                changed.JobDataInfos[1].JobData.JobID = "NEW";
                changed.JobDataInfos[1].JobDataStatus = JobDataStatus.Both;

                manager.RaiseDataChanged(changed);

                var units = Units(layout);
                Assert.Equal(new[] { "[1]J21", "[2]NEW" }, SlotLabels(units[1]));
                Assert.Equal(new[] { "[1]J11", "[2]" }, SlotLabels(units[0]));
                // The slot must hold the same instance that was raised, not an equal copy.
                Assert.Same(changed.JobDataInfos[1], ((dynamic)Slots(units[1])[1]).JobDataInfo);
            }
        }

        [Fact]
        public void Slot_with_data_opens_the_update_dialog_read_only_and_the_menu_for_update()
        {
            var manager = new FakeWorkLayoutsManager();
            var layout = Layout7(manager);
            using (Ui.Show(layout))
            {
                RecordingDialog.Opened.Clear();
                var units = Units(layout);
                // With ShowMode off, a double-click is expected to open no dialog.
                Ui.Call(Slots(units[3])[0], "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
                Assert.Empty(RecordingDialog.Opened);

                manager.ShowMode = true;
                // With ShowMode on, a double-click should open one UpdateDialog and leave ShowMode
                // off afterwards.
                Ui.Call(Slots(units[2])[0], "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
                Assert.IsType<UpdateDialog>(Assert.Single(RecordingDialog.Opened));
                Assert.False(manager.ShowMode);

                // The slot's update menu item opens a second dialog and leaves ShowMode on.
                Ui.Field<ToolStripMenuItem>(Slots(units[3])[0], "btnUpdate").PerformClick();
                Assert.Equal(2, RecordingDialog.Opened.Count);
                Assert.True(manager.ShowMode);
            }
        }
    }
}

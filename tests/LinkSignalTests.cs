/*
 * Exercises the one-way and two-way link signal panels by showing each on a form over a fake
 * manager and reading the panel's designer fields through Ui.Field. Rows reads a column's row
 * controls in order, and each row's lamp and test button are fetched by field name. The tests
 * check that rows follow the enum members and that the radio buttons set Identity and move the
 * test buttons to the other column. They also check that force output gates the test buttons and
 * that a raised bit lights only its own row.
 */
using System.Linq;
using System.Windows.Forms;
using Garretor.CIM.Entities.LinkSignals;
using Garretor.CIM.Entities.LinkSignals.Enums;
using Garretor.CIM.UI.Tests.Fakes;
using Garretor.CIM.UI.UserControls.LinkSignals;
using Garretor.Windows.Forms;

namespace Garretor.CIM.UI.Tests
{
    public class LinkSignalTests
    {
        /// <summary>
        /// Rows come back in the FlowLayoutPanel's child order, which the tests match against enum
        /// declaration order.
        /// </summary>
        private static Control[] Rows(Control panel, string column) => Ui.Field<FlowLayoutPanel>(panel, column).Controls.Cast<Control>().ToArray();
        private static Button Test(Control row) => Ui.Field<Button>(row, "btnTest");
        private static SignalLabel Lamp(Control row) => Ui.Field<SignalLabel>(row, "slbSignal");

        /// <summary>
        /// Ui.Show pumps messages after showing, so the panel's load work has run before any row is
        /// read.
        /// </summary>
        private static (Form, UcLinkSignal<UpBits, DownBits, object>) ShowPanel(FakeLinkSignalManager manager)
        {
            var panel = new UcLinkSignal<UpBits, DownBits, object>(manager);
            return (Ui.Show(panel), panel);
        }

        private static (Form, UcLinkSignal<UpUpBits, UpDownBits, DownUpBits, DownDownBits, object>) ShowPanel(FakeTwoWayLinkSignalManager manager)
        {
            var panel = new UcLinkSignal<UpUpBits, UpDownBits, DownUpBits, DownDownBits, object>(manager);
            return (Ui.Show(panel), panel);
        }

        [Fact]
        public void Load_builds_one_row_per_bit_with_lamps_off_and_tests_disabled()
        {
            var manager = new FakeLinkSignalManager();
            var (form, panel) = ShowPanel(manager);
            using (form)
            {
                var up = Rows(panel, "flpUpStream");
                var down = Rows(panel, "flpDownStream");
                // Lamp text is the enum member name: three upstream rows from UpBits and two
                // downstream rows from DownBits.
                Assert.Equal(new[] { "ReceiveAble", "Request", "Complete" }, up.Select(r => Lamp(r).Text));
                Assert.Equal(new[] { "SendAble", "Send" }, down.Select(r => Lamp(r).Text));
                // Nothing has been raised and force output is off, so every lamp is off and every
                // test button is disabled.
                Assert.All(up.Concat(down), r => Assert.False(Lamp(r).IsTurnOn));
                Assert.All(up.Concat(down), r => Assert.False(Test(r).Enabled));
                // The fake's IsVisible starts false, so true here means the panel set it when
                // shown.
                Assert.True(manager.IsVisible);
            }
        }

        [Fact]
        public void Side_follows_identity_and_the_other_radio_button_switches_it()
        {
            var manager = new FakeLinkSignalManager { Identity = LinkSignalType.UpStream };
            var (form, panel) = ShowPanel(manager);
            using (form)
            {
                Assert.True(Ui.Field<RadioButton>(panel, "rbUpStream").Checked);
                // With Identity UpStream, test buttons show only in the downstream column and are
                // hidden upstream.
                Assert.All(Rows(panel, "flpUpStream"), r => Assert.False(Test(r).Visible));
                Assert.All(Rows(panel, "flpDownStream"), r => Assert.True(Test(r).Visible));

                // Clicking the unchecked radio button checks it and writes the new side back to
                // the manager.
                Ui.Field<RadioButton>(panel, "rbDownStream").PerformClick();

                Assert.Equal(LinkSignalType.DownStream, manager.Identity);
                Assert.All(Rows(panel, "flpUpStream"), r => Assert.True(Test(r).Visible));
                Assert.All(Rows(panel, "flpDownStream"), r => Assert.False(Test(r).Visible));
            }
        }

        [Fact]
        public void Force_output_toggles_and_force_clear_clears_the_current_side()
        {
            var manager = new FakeLinkSignalManager { Identity = LinkSignalType.DownStream };
            var (form, panel) = ShowPanel(manager);
            using (form)
            {
                var force = Ui.Field<SelectableButton>(panel, "btnForceOutput");
                force.PerformClick();
                Assert.True(manager.IsForceOutput);
                Assert.True(force.IsSelected);
                // Turning force output on enables the test buttons in both columns, including the
                // hidden ones.
                Assert.All(Rows(panel, "flpUpStream").Concat(Rows(panel, "flpDownStream")), r => Assert.True(Test(r).Enabled));

                force.PerformClick();
                Assert.False(manager.IsForceOutput);
                Assert.All(Rows(panel, "flpUpStream"), r => Assert.False(Test(r).Enabled));
                // Calls holds exactly the two toggles, so toggling made no reads or writes of
                // bits.
                Assert.Equal(new[] { "SignalForceOutput(True)", "SignalForceOutput(False)" }, manager.Calls);

                Ui.Field<SelectableButton>(panel, "btnForceClear").PerformClick();
                // Identity is DownStream, so the clear button calls the downstream variant.
                Assert.Equal("DownStreamSignalForceClear", manager.Calls.Last());
            }
        }

        [Fact]
        public void Row_test_writes_the_inverse_and_a_change_lights_that_row_alone()
        {
            var manager = new FakeLinkSignalManager { Identity = LinkSignalType.DownStream };
            var (form, panel) = ShowPanel(manager);
            using (form)
            {
                // Force output comes first because test buttons are disabled without it. It
                // records SignalForceOutput(True) as the first call, which Skip(1) drops.
                Ui.Field<SelectableButton>(panel, "btnForceOutput").PerformClick();
                var up = Rows(panel, "flpUpStream");
                // up[1] is the Request row. On the first click, Get reads false from the empty
                // Bits, so Set writes True; the second click reads True and writes False.
                Test(up[1]).PerformClick();
                Test(up[1]).PerformClick();
                Assert.Equal(new[] { "Get(Request)", "Set(Request,True)", "Get(Request)", "Set(Request,False)" }, manager.Calls.Skip(1));

                // Each event lights only the row of its own bit: Complete is the third upstream
                // row, and SendAble is the first downstream row.
                manager.RaiseUpstream(UpBits.Complete, true);
                manager.RaiseDownstream(DownBits.SendAble, true);
                Assert.Equal(new[] { false, false, true }, up.Select(r => Lamp(r).IsTurnOn));
                Assert.Equal(new[] { true, false }, Rows(panel, "flpDownStream").Select(r => Lamp(r).IsTurnOn));
            }
        }

        [Theory]
        [InlineData(true, false, true, false, true)]
        [InlineData(false, true, false, true, true)]
        [InlineData(false, false, false, false, false)]
        public void Config_shows_only_the_configured_sides(bool up, bool down, bool upShown, bool downShown, bool forceShown)
        {
            // Which sides appear comes from the config's two flags alone; Identity keeps its
            // default, UpStream.
            var manager = new FakeLinkSignalManager { LinkSignalConfig = new LinkSignalConfig { UpstreamInlineShow = up, DownstreamInlineShow = down } };
            var (form, panel) = ShowPanel(manager);
            using (form)
            {
                Assert.Equal(upShown, Ui.Field<RadioButton>(panel, "rbUpStream").Visible);
                Assert.Equal(downShown, Ui.Field<RadioButton>(panel, "rbDownStream").Visible);
                // Across the three cases, the force button shows when either side is shown and
                // hides when both are off.
                Assert.Equal(forceShown, Ui.Field<SelectableButton>(panel, "btnForceOutput").Visible);
                // When the upstream side is shown, Identity must be UpStream; otherwise nothing is
                // asserted about it.
                if (upShown)
                {
                    Assert.Equal(LinkSignalType.UpStream, manager.Identity);
                }
            }
        }

        [Fact]
        public void Two_way_panel_loads_rows_from_the_paired_enums()
        {
            // Setting Identity to LinkSignalType.上游 makes the rows come from the UpUpBits and
            // UpDownBits enums.
            var manager = new FakeTwoWayLinkSignalManager { Identity = LinkSignalType.上游 };
            var (form, panel) = ShowPanel(manager);
            using (form)
            {
                var up = Rows(panel, "flpUpStream");
                var down = Rows(panel, "flpDownStream");
                Assert.Equal(new[] { "UpReceiveAble", "UpRequest" }, up.Select(r => Lamp(r).Text));
                Assert.Equal(new[] { "UpSendAble", "UpSend" }, down.Select(r => Lamp(r).Text));
                // Neither any lamp nor any test button is active before an event or force output.
                Assert.All(up.Concat(down), r => Assert.False(Lamp(r).IsTurnOn || Test(r).Enabled));
                Assert.True(manager.IsVisible);
            }
        }

        [Fact]
        public void Two_way_panel_switches_side_and_the_rows_follow_the_other_link()
        {
            var manager = new FakeTwoWayLinkSignalManager { Identity = LinkSignalType.上游 };
            var (form, panel) = ShowPanel(manager);
            using (form)
            {
                Assert.True(Ui.Field<RadioButton>(panel, "rbUpStream").Checked);
                Assert.All(Rows(panel, "flpDownStream"), r => Assert.True(Test(r).Visible));

                // After this click the rows come from the DownUpBits and DownDownBits enums, so
                // both columns are read again below.
                Ui.Field<RadioButton>(panel, "rbDownStream").PerformClick();

                Assert.Equal(LinkSignalType.下游, manager.Identity);
                var up = Rows(panel, "flpUpStream");
                var down = Rows(panel, "flpDownStream");
                Assert.All(up, r => Assert.True(Test(r).Visible));
                Assert.All(down, r => Assert.False(Test(r).Visible));
                Assert.Equal(new[] { "DownReceiveAble", "DownRequest" }, up.Select(r => Lamp(r).Text));
                Assert.Equal(new[] { "DownSendAble", "DownSend" }, down.Select(r => Lamp(r).Text));
            }
        }

        [Fact]
        public void Two_way_panel_force_output_enables_the_tests_and_clear_clears_the_current_side()
        {
            var manager = new FakeTwoWayLinkSignalManager { Identity = LinkSignalType.上游 };
            var (form, panel) = ShowPanel(manager);
            using (form)
            {
                var force = Ui.Field<SelectableButton>(panel, "btnForceOutput");
                force.PerformClick();
                Assert.True(manager.IsForceOutput);
                Assert.All(Rows(panel, "flpDownStream"), r => Assert.True(Test(r).Enabled));
                force.PerformClick();
                Assert.False(manager.IsForceOutput);
                Assert.All(Rows(panel, "flpDownStream"), r => Assert.False(Test(r).Enabled));

                Ui.Field<SelectableButton>(panel, "btnForceClear").PerformClick();
                // Exactly three calls: the two toggles, then the upstream clear for Identity 上游.
                Assert.Equal(new[] { "SignalForceOutput(True)", "SignalForceOutput(False)", "UpStreamSignalForceClear" }, manager.Calls);
            }
        }

        [Fact]
        public void Two_way_row_test_writes_the_inverse_and_a_change_lights_that_row_alone()
        {
            var manager = new FakeTwoWayLinkSignalManager { Identity = LinkSignalType.上游 };
            var (form, panel) = ShowPanel(manager);
            using (form)
            {
                Ui.Field<SelectableButton>(panel, "btnForceOutput").PerformClick();
                var up = Rows(panel, "flpUpStream");
                var down = Rows(panel, "flpDownStream");
                // down[0] is the UpSendAble row. It is read through
                // UpstreamLink_DownstreamSignalGet and, being unset, written True.
                Test(down[0]).PerformClick();
                Assert.Equal(new[] { "Get(UpSendAble)", "Set(UpSendAble,True)" }, manager.Calls.Skip(1));

                // UpSend lights the second downstream row and UpRequest the second upstream row.
                // DownSendAble fires the other link's event, so no shown row changes.
                manager.Raise(UpDownBits.UpSend, true);
                manager.Raise(UpUpBits.UpRequest, true);
                manager.Raise(DownDownBits.DownSendAble, true);
                Assert.Equal(new[] { false, true }, down.Select(r => Lamp(r).IsTurnOn));
                Assert.Equal(new[] { false, true }, up.Select(r => Lamp(r).IsTurnOn));
            }
        }
    }
}

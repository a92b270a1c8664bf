/*
 * Shows a UcMaterialList of SteelUsing records, with ChangeoverDialog as its host dialog, and
 * checks its cards. There is one card per entry of Locations, laid out three per row, each with a
 * header cell naming position and location and a value column filled from the latest record for
 * that position. Cards lists the cards in child order, and Values reads column 1, rows 1 to 3, of
 * a card's inner grid. Updates are raised from a worker thread and pumped in, and the changeover
 * click is checked through the dialog's static Init log.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Garretor.CIM.UI.Tests.Fakes;
using Garretor.CIM.UI.UserControls.MaterialChanges;

namespace Garretor.CIM.UI.Tests
{
    public class MaterialListTests
    {
        /// <summary>
        /// Five locations mapped to position numbers 1 to 5, so card i holds position i + 1.
        /// </summary>
        private static readonly Dictionary<string, ushort> Locations = new Dictionary<string, ushort>
        {
            { "A", 1 }, { "B", 2 }, { "C", 3 }, { "D", 4 }, { "E", 5 },
        };

        private static Control[] Cards(Control list) => Ui.Field<TableLayoutPanel>(list, "tlpMaterialItemList").Controls.Cast<Control>().ToArray();

        private static string[] Values(Control card)
        {
            var grid = Ui.Field<TableLayoutPanel>(card, "tlpMaterial");
            // Rows 1 to 3 hold Grade, LotNo and Weight; row 0 is the header.
            return Enumerable.Range(1, 3).Select(row => grid.GetControlFromPosition(1, row).Text).ToArray();
        }

        private static (Form, Control) ShowList(FakeMaterialUsingManager manager)
        {
            var list = new UcMaterialList<SteelUsing, ChangeoverDialog>(Locations, manager);
            return (Ui.Show(list), list);
        }

        [Fact]
        public void Load_lays_out_the_cards_and_fills_those_with_records()
        {
            var manager = new FakeMaterialUsingManager();
            // Added before the list is shown, so it is picked up at load and lands on the card for
            // position 2.
            manager._materialUsingList.Add(new SteelUsing { Id = 7, PositionNumber = 2, Grade = "Q235", LotNo = "L-01", Weight = 1.5 });
            var (form, list) = ShowList(manager);
            using (form)
            {
                // An extra pump lets any load work still queued on the UI thread finish.
                Ui.Pump();
                var grid = Ui.Field<TableLayoutPanel>(list, "tlpMaterialItemList");
                var cards = Cards(list);
                // The five cards fill row 0 across three columns, then the first two cells of row
                // 1.
                Assert.Equal(new[] { (0, 0), (1, 0), (2, 0), (0, 1), (1, 1) },
                    cards.Select(c => grid.GetCellPosition(c)).Select(p => (p.Column, p.Row)));

                var card = Ui.Field<TableLayoutPanel>(cards[1], "tlpMaterial");
                Assert.Equal("换型请求", card.GetControlFromPosition(0, 0).Text);
                // The header value gives the position number, then the location name: here, 2 - B.
                Assert.Equal("2 - B", card.GetControlFromPosition(1, 0).Text);
                Assert.Equal(new[] { "Grade", "LotNo", "Weight" }, Enumerable.Range(1, 3).Select(r => card.GetControlFromPosition(0, r).Text));
                // Card 1 shows the record's three values; card 0 has no record, so its values stay
                // empty.
                Assert.Equal(new[] { "Q235", "L-01", "1.5" }, Values(cards[1]));
                Assert.Equal(new[] { "", "", "" }, Values(cards[0]));
            }
        }

        [Fact]
        public void StatusChanged_from_another_thread_shows_the_latest_record_on_its_card_only()
        {
            var manager = new FakeMaterialUsingManager();
            var (form, list) = ShowList(manager);
            using (form)
            {
                // Raised off the UI thread, so the assertions below hold only if the list moves
                // these updates onto its own thread.
                var worker = new Thread(() =>
                {
                    manager.RaiseStatusChanged(new SteelUsing { PositionNumber = 4, Grade = "SPCC", LotNo = "L-09", Weight = 2 });
                    // Position 9 has no card, so this record changes nothing.
                    manager.RaiseStatusChanged(new SteelUsing { PositionNumber = 9, Grade = "X" });
                    // Replaces the earlier position 4 record as a whole: a null LotNo shows as
                    // empty, and Weight 3 shows as 3.
                    manager.RaiseStatusChanged(new SteelUsing { PositionNumber = 4, Grade = "Q345", Weight = 3 });
                });
                worker.Start();
                worker.Join();
                // Join waits for all three events to be raised; the pump then runs any queued
                // updates on the UI thread.
                Ui.Pump();

                var cards = Cards(list);
                Assert.Equal(new[] { "Q345", "", "3" }, Values(cards[3]));
                Assert.All(cards.Where(c => c != cards[3]), c => Assert.Equal(new[] { "", "", "" }, Values(c)));
            }

            // Once its form is closed, the list no longer takes the manager's changes.
            manager.RaiseStatusChanged(new SteelUsing { PositionNumber = 4, Grade = "Q195" });
        }

        [Fact]
        public void Changeover_button_opens_the_host_dialog_for_that_card()
        {
            var manager = new FakeMaterialUsingManager();
            var (form, list) = ShowList(manager);
            using (form)
            {
                // The log is static, so clearing it first drops entries from earlier tests.
                ChangeoverDialog.Inits.Clear();
                // Cards(list)[4] is the card for position 5, location E.
                var card = Ui.Field<TableLayoutPanel>(Cards(list)[4], "tlpMaterial");
                ((Button)card.GetControlFromPosition(0, 0)).PerformClick();

                // Init receives the position number 5, not the card index 4, together with the
                // location name.
                Assert.Equal(new[] { (5, "E") }, ChangeoverDialog.Inits);
            }
        }
    }
}

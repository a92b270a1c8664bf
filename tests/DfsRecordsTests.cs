/*
 * Tests the DFS upload record view against a SQLite file that is created in a fresh working
 * directory and filled with known rows. The constructor has DFSDatabaseManager create the database
 * and then inserts rows with plain SQL. Each test shows UcDFSServerRecords in a form and waits for
 * its first search. The checks cover paging, filtering by panel id, the reload on a
 * NewDfsPanelRecord message, the styling of failed rows and the local-file dialog. The static
 * DfsRuntime.FilePersistOptions, which one test sets, is cleared in Dispose.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Garretor.CIM.Broadcast;
using Garretor.CIM.DFS;
using Garretor.CIM.DFS.Storage.DatabaseStore;
using Garretor.CIM.UI.Forms.DFS;
using Garretor.CIM.UI.UserControls.DFS;
using Microsoft.Data.Sqlite;

namespace Garretor.CIM.UI.Tests
{
    public class DfsRecordsTests : IDisposable
    {
        private readonly string _oldDirectory = Environment.CurrentDirectory;

        public DfsRecordsTests()
        {
            // A GUID-named folder per test instance gives each test its own database file.
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
            // Constructed for its side effect: the inserts that follow write to the DfsRecords
            // table in DFSDatabaseManager.FileName, so the database must exist by then.
            new DFSDatabaseManager();
            // 1,203 rows today (two panels, every tenth Failed) and three yesterday.
            Insert(Enumerable.Range(0, 1203).Select(i => (i % 2 == 0 ? "P1" : "P2", i % 10 == 0, DateTime.Today.AddSeconds(i))));
            // Yesterday's rows fall at 22:00, 21:00 and 20:00 (Today minus 2, 3 and 4 hours). They
            // lie outside today's search, which is why the expected total is 1203.
            Insert(Enumerable.Range(0, 3).Select(i => ("P1", false, DateTime.Today.AddHours(-2 - i))));
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = _oldDirectory;
            // The options are static, so resetting them keeps one test's setting from reaching the
            // next.
            DfsRuntime.FilePersistOptions = null;
        }

        /// <summary>
        /// All rows share one connection and one transaction committed at the end, so a failure
        /// before Commit rolls the whole batch back.
        /// </summary>
        private static void Insert(System.Collections.Generic.IEnumerable<(string panel, bool failed, DateTime created)> rows)
        {
            using (var connection = new SqliteConnection($"Data Source={Path.GetFullPath(DFSDatabaseManager.FileName)}"))
            {
                connection.Open();
                using (var transaction = connection.BeginTransaction())
                {
                    foreach (var (panel, failed, created) in rows)
                    {
                        var command = connection.CreateCommand();
                        command.CommandText = @"INSERT INTO DfsRecords (PanelId, ServerIp, Status, Message, FileType, CreationTime, UploadTime,
                            LocalFilePath, ServerFilePath, LocalDirectory, LocalFileName)
                            VALUES ($panel, '10.0.0.1', $status, $message, 'csv', $created, $uploaded, $path, '/dfs/a.csv', '/data', $name)";
                        command.Parameters.AddWithValue("$panel", panel);
                        // Status is stored as the enum's integer value, and only failed rows get a
                        // message; successful ones store NULL.
                        command.Parameters.AddWithValue("$status", (int)(failed ? DfsStatus.Failed : DfsStatus.Success));
                        command.Parameters.AddWithValue("$message", failed ? "timeout" : (object)DBNull.Value);
                        command.Parameters.AddWithValue("$created", created);
                        command.Parameters.AddWithValue("$uploaded", created.AddSeconds(1));
                        // Ticks make each path and file name unique, and the local-file test
                        // rebuilds them from a row's creation time.
                        command.Parameters.AddWithValue("$path", $"/data/{panel}-{created.Ticks}.csv");
                        command.Parameters.AddWithValue("$name", $"{panel}-{created.Ticks}.csv");
                        command.ExecuteNonQuery();
                    }
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Runs a single statement on its own connection to the same file.
        /// </summary>
        private static void Execute(string sql)
        {
            using (var connection = new SqliteConnection($"Data Source={Path.GetFullPath(DFSDatabaseManager.FileName)}"))
            {
                connection.Open();
                var command = connection.CreateCommand();
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        private static T Get<T>(Control view, string name) => Ui.Field<T>(view, name);
        private static DataGridView Grid(Control view) => Get<DataGridView>(view, "DataGridView");

        /// <summary>
        /// Waits until the total label no longer reads 共0条 (no records); the database is never
        /// empty at this point, so the change marks the first search as done.
        /// </summary>
        private static Form ShowView(out UcDFSServerRecords view)
        {
            view = new UcDFSServerRecords();
            var form = Ui.Show(view, 1200, 700);
            var label = Get<Label>(view, "TotalCountLabel");
            Ui.PumpUntil(() => label.Text != "共0条");
            return form;
        }

        [Fact]
        public void Search_shows_today_newest_first_and_pages_through_the_total()
        {
            using (ShowView(out var view))
            {
                // Pages hold 500 rows, and the newest of today's rows (i = 1202) comes first.
                Assert.Equal(500, Grid(view).Rows.Count);
                Assert.Equal("共1203条", Get<Label>(view, "TotalCountLabel").Text);
                Assert.Equal("第1页", Get<Label>(view, "PageIndexLabel").Text);
                Assert.Equal("每页500条", Get<Label>(view, "PageSizeLabel").Text);
                Assert.Equal(DateTime.Today.AddSeconds(1202), Grid(view).Rows[0].Cells["DfsGridCreationTime"].Value);
                // No FilePersistOptions are set in this test, and the tips label stays hidden.
                Assert.False(Get<Label>(view, "TipsLabel").Visible);

                var next = Get<Button>(view, "NextButton");
                // Two Next clicks reach page 3, which holds 1203 − 2 × 500 = 203 rows and is the
                // last page, so Next is disabled.
                next.PerformClick();
                next.PerformClick();
                Ui.Pump();
                Assert.Equal(203, Grid(view).Rows.Count);
                Assert.Equal("第3页", Get<Label>(view, "PageIndexLabel").Text);
                Assert.False(next.Enabled);

                Get<Button>(view, "PreButton").PerformClick();
                Ui.Pump();
                Assert.Equal(500, Grid(view).Rows.Count);
                Assert.Equal("第2页", Get<Label>(view, "PageIndexLabel").Text);
                Assert.True(next.Enabled);

                // Exactly one page of records is one page; no records is still page 1.
                Execute("DELETE FROM DfsRecords WHERE Id BETWEEN 1001 AND 1203");
                // With Ids given in insert order, 1001 to 1203 are today's last 203 rows, leaving
                // i = 0..999, of which the 500 even ones are P1: exactly one full page. P3 matches
                // nothing. Both cases still show page 1 with both buttons disabled.
                foreach (var (panel, count) in new[] { ("P1", "共500条"), ("P3", "共0条") })
                {
                    Get<TextBox>(view, "JobIdTextBox").Text = panel;
                    Get<Button>(view, "SearchButton").PerformClick();
                    Ui.Pump();
                    Assert.Equal(count, Get<Label>(view, "TotalCountLabel").Text);
                    Assert.Equal("第1页", Get<Label>(view, "PageIndexLabel").Text);
                    Assert.False(next.Enabled);
                    Assert.False(Get<Button>(view, "PreButton").Enabled);
                }
            }
        }

        [Fact]
        public void Panel_id_narrows_the_search_and_a_new_record_message_reloads()
        {
            // The options are set before the view is created, and their values 6 and 30 appear in
            // the tips text.
            DfsRuntime.FilePersistOptions = new FilePersistOptions { DeleteLocalFileTimerInterval = 6, LocalDurationDays = 30 };
            using (ShowView(out var view))
            {
                Assert.Equal("每隔6小时会自动清理超出30天的本地DFS记录", Get<Label>(view, "TipsLabel").Text);

                Get<TextBox>(view, "JobIdTextBox").Text = "P2";
                Get<Button>(view, "SearchButton").PerformClick();
                Ui.Pump();
                // 601 is the number of odd i in 0..1202, since P2 has no rows yesterday.
                Assert.Equal("共601条", Get<Label>(view, "TotalCountLabel").Text);
                Assert.All(Grid(view).Rows.Cast<DataGridViewRow>(), r => Assert.Equal("P2", r.Cells["DfsGridPanelId"].Value));

                // The row goes straight into the database and the view learns of it through the
                // NewDfsPanelRecord message; the wait ends when the total reaches 602.
                Insert(new[] { ("P2", false, DateTime.Now) });
                MessagingCenter.Send("NewDfsPanelRecord");
                Ui.PumpUntil(() => Get<Label>(view, "TotalCountLabel").Text == "共602条");
                Assert.Equal("共602条", Get<Label>(view, "TotalCountLabel").Text);
            }
        }

        [Fact]
        public void Failed_rows_show_status_text_red_upload_time_and_the_message()
        {
            using (ShowView(out var view))
            {
                var grid = Grid(view);
                // Rows are newest first, so row 2 is i = 1200, a Failed row, and row 0 (i = 1202)
                // succeeded. The wait lasts until cell 8 of row 2 has error text.
                Ui.PumpUntil(() => grid.Rows[2].Cells[8].ErrorText != "");
                var failed = grid.Rows[2];
                Assert.Equal("上抛失败", failed.Cells["DfsGridIsSuccess"].FormattedValue);
                Assert.Equal("上抛成功", grid.Rows[0].Cells["DfsGridIsSuccess"].FormattedValue);
                Assert.Equal(System.Drawing.Color.Red, failed.Cells["DfsGridUploadTime"].Style.ForeColor);
                // The failure message is shown as the error text of the server path cell.
                Assert.Equal("timeout", failed.Cells["DfsGridServerFilePath"].ErrorText);
                Assert.NotEqual(System.Drawing.Color.Red, grid.Rows[0].Cells["DfsGridUploadTime"].Style.ForeColor);
            }
        }

        [Fact]
        public void Local_file_link_opens_the_dialog_on_that_row()
        {
            using (ShowView(out var view))
            {
                var grid = Grid(view);
                // Row 3 is i = 1199, which is odd and so P2, created at Today plus 1199 seconds.
                // Its link cell shows 本地文件 in place of the path.
                var cell = grid.Rows[3].Cells["DfsGridLocalFilePath"];
                Assert.Equal("本地文件", cell.FormattedValue);
                grid.CurrentCell = cell;

                string[] shown = null;
                // The handler is expected not to return until the dialog closes. So a timer
                // started beforehand polls every 50 ms on the UI thread, reads the dialog's text
                // boxes and closes it.
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    var dialog = Application.OpenForms.OfType<FrmDFSLocalRecords>().FirstOrDefault();
                    if (dialog != null)
                    {
                        timer.Stop();
                        // The text boxes sit in the dialog's first control, and their texts in
                        // order are the row's directory, file name and full local path.
                        shown = dialog.Controls[0].Controls.OfType<TextBox>().Select(t => t.Text).ToArray();
                        dialog.Close();
                    }
                };
                timer.Start();
                // The cell-click handler is called directly by name with that cell's column and
                // row 3.
                Ui.Call(view, "DataGridView_CellContentClick", grid, new DataGridViewCellEventArgs(cell.ColumnIndex, 3));
                timer.Dispose();

                var created = DateTime.Today.AddSeconds(1199);
                Assert.Equal(new[] { "/data", $"P2-{created.Ticks}.csv", $"/data/P2-{created.Ticks}.csv" }, shown);
            }
        }
    }
}

/*
 * Feeds a work layout view with a fixed configuration and five units, and acts as its own
 * dispenser accessor, so one object answers both interfaces. GetUcJobDataInfoList returns the same
 * list that SetUcJobDataInfoList appends to. StartAsync and StopAsync only count their calls, and
 * RaiseDataChanged lets a test push a unit change. The dialog classes at the end log themselves
 * into one shared static list when shown and then close.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Garretor.CIM.Entities.WorkLayouts;
using Garretor.CIM.Managers.WorkLayouts;
using Garretor.CIM.UI.Forms;
using Garretor.Comms.Accessors;

namespace Garretor.CIM.UI.Tests.Fakes
{
    public class Job : IJobDataBase
    {
        public string JobID { get; set; }
    }

    /// <summary>
    /// A 2 by 3 grid of five units with two slots each; also the dispenser accessor.
    /// </summary>
    public class FakeWorkLayoutsManager : IWorkLayoutsManager<Job>, IBaseDispenserAccessor
    {
        /// <summary>
        /// Two rows by three columns gives six cells for the five units in Units.
        /// </summary>
        public readonly WorkLayoutConfig Config = new WorkLayoutConfig
        {
            TablePanelRowCount = 2,
            TablePanelColumnCount = 3,
            BothColor = "Lime",
            ProdlOnlyColor = "Orange",
            DataOnlyColor = "#GG0000",
            EmptyColor = "White",
            JobDataHistoryShow = true,
            JobIDVisionHeight = 20,
            JobDataInfoHeight = 32,
        };

        /// <summary>
        /// Units U1 to U5. Each first slot's status is n % 4 cast to JobDataStatus, giving 1, 2, 3,
        /// 0 and 1, and its job IDs run J11 to J51; each second slot is Empty with an empty job ID.
        /// </summary>
        public readonly UnitInfo<Job>[] Units = Enumerable.Range(1, 5).Select(Unit).ToArray();
        /// <summary>
        /// Typed dynamic because the fake never inspects the entries; it only keeps what the view
        /// registers.
        /// </summary>
        public readonly List<dynamic> Slots = new List<dynamic>();
        public bool AutoMode { get; set; }
        /// <summary>
        /// These counters let a test check how often the view started or stopped the service; both
        /// calls complete at once.
        /// </summary>
        public int Starts { get; private set; }
        public int Stops { get; private set; }

        public JobDataInfo<Job> SelectedJobDataInfo { get; set; }
        public bool ShowMode { get; set; }
        public event EventHandler<JobDataChangedEventArgs<Job>> DataChanged;

        public static UnitInfo<Job> Unit(int n) => new UnitInfo<Job>
        {
            UnitID = $"U{n}",
            JobDataInfos = new[]
            {
                new JobDataInfo<Job> { UnitID = $"U{n}", CellIndex = 1, JobDataStatus = (JobDataStatus)(n % 4), JobData = new Job { JobID = $"J{n}1" } },
                new JobDataInfo<Job> { UnitID = $"U{n}", CellIndex = 2, JobDataStatus = JobDataStatus.Empty, JobData = new Job { JobID = "" } },
            }
        };

        /// <summary>
        /// Sends the given unit as the changed one; nothing happens when no handler is attached.
        /// </summary>
        public void RaiseDataChanged(UnitInfo<Job> unit) => DataChanged?.Invoke(this, new JobDataChangedEventArgs<Job> { UnitInfo = unit });

        public WorkLayoutConfig GetWorkLayoutConfig() => Config;
        public UnitInfo<Job>[] GetDispUnitInfos() => Units;
        /// <summary>
        /// Returns itself, so the accessor and the manager are the same object.
        /// </summary>
        public IBaseDispenserAccessor GetBaseDispenserAccessor() => this;
        public bool GetOperationMode() => AutoMode;
        public List<dynamic> GetUcJobDataInfoList() => Slots;
        public void SetUcJobDataInfoList(dynamic ucJobDataInfo) => Slots.Add(ucJobDataInfo);

        public Task StartAsync(CancellationToken cancellationToken)
        {
            Starts++;
            return Task.CompletedTask;
        }

        public Task StopAsync(CancellationToken cancellationToken)
        {
            Stops++;
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// A host dialog that records what it was handed and closes itself when shown.
    /// </summary>
    public class RecordingDialog : FrmPopupJobDataInfoBase<Job>
    {
        /// <summary>
        /// A static field of the base, so every subclass below adds to this one list; entries are
        /// told apart by their runtime type.
        /// </summary>
        public static readonly List<RecordingDialog> Opened = new List<RecordingDialog>();

        protected override void OnShown(EventArgs e)
        {
            // Added before closing, so the list still holds the dialog after it has closed.
            Opened.Add(this);
            base.OnShown(e);
            Close();
        }
    }

    /// <summary>
    /// These empty subclasses differ only by type, which is how their entries in Opened are
    /// distinguished.
    /// </summary>
    public class RemoveDialog : RecordingDialog { }
    public class RecoveryDialog : RecordingDialog { }
    public class RequestDialog : RecordingDialog { }
    public class HistoryDialog : RecordingDialog { }
    public class TransferDialog : RecordingDialog { }
    public class UpdateDialog : RecordingDialog { }
}

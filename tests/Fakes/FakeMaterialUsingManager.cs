/*
 * Supplies the material list's record type, a manager whose stored records and StatusChanged event
 * the tests control, and a changeover dialog that logs its Init arguments and closes itself once
 * shown.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Garretor.CIM.Entities.MaterialChanges;
using Garretor.CIM.Managers.MaterialChanges;
using Garretor.CIM.UI.Forms.MaterialChanges;

namespace Garretor.CIM.UI.Tests.Fakes
{
    public class SteelUsing : IMaterialUsing
    {
        public int Id { get; set; }
        public string Grade { get; set; }
        public string LotNo { get; set; }
        public double Weight { get; set; }
        public ushort PositionNumber { get; set; }
        public DateTime CreationTime { get; set; }
    }

    public class FakeMaterialUsingManager : IMaterialUsingInternalManager<SteelUsing>
    {
        public event EventHandler<SteelUsing> StatusChanged;
        /// <summary>
        /// Records placed here before the list is shown appear on their cards at load;
        /// PositionNumber selects the card.
        /// </summary>
        public List<SteelUsing> _materialUsingList { get; } = new List<SteelUsing>();

        /// <summary>
        /// Fires on whichever thread calls it, which lets a test raise it off the UI thread.
        /// </summary>
        public void RaiseStatusChanged(SteelUsing materialUsing) => StatusChanged?.Invoke(this, materialUsing);
    }

    /// <summary>
    /// A host changeover dialog that records its Init and closes itself when shown.
    /// </summary>
    public class ChangeoverDialog : FrmPopupMaterialBase
    {
        /// <summary>
        /// Static, so it outlives each dialog and each test; clear it before asserting.
        /// </summary>
        public static readonly List<(int, string)> Inits = new List<(int, string)>();

        public override void Init(int positionIndex, string positionName) => Inits.Add((positionIndex, positionName));

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Close();
        }
    }
}

/*
 * Lays out a grid of UcMaterialItem cards, three per row, one for each entry of the location
 * dictionary (name to position number). Load builds the cards, indexes them by position number and
 * fills them from the manager's current list. After that, each StatusChanged event from the
 * manager sends the changed record to the card with the same position number. Clicking a card's
 * button opens a TFrmPopupMaterialBase dialog for that position, or re-initialises the one already
 * shown. The parameterless constructor leaves the dictionary and the manager unset, yet Load reads
 * both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garretor.CIM.Entities.MaterialChanges;
using Garretor.CIM.Managers.MaterialChanges;
using Garretor.CIM.UI.Forms.MaterialChanges;
using Garretor.Windows;

namespace Garretor.CIM.UI.UserControls.MaterialChanges
{
    /// <summary>
    /// 钢材用完信息页面
    /// </summary>
    /// <typeparam name="TMaterialUsing">钢材用完数据</typeparam>    
    /// <typeparam name="TFrmPopupMaterialBase">换料确认窗口</typeparam>
    public partial class UcMaterialList<TMaterialUsing, TFrmPopupMaterialBase> : ThemeUserControl
        where TMaterialUsing : IMaterialUsing
        where TFrmPopupMaterialBase : FrmPopupMaterialBase, new()
    {
        /// <summary>
        /// 钢材位置列表
        /// Key : 位置名称
        /// Value : 位置号
        /// </summary>
        private readonly IDictionary<string, ushort> MaterialLocations;

        /// <summary>
        /// 钢材用完信息管理器
        /// </summary>
        private readonly IMaterialUsingInternalManager<TMaterialUsing> MaterialUsingManager;

        /// <summary>
        /// Cards keyed by position number. If two locations share a number, only the first card
        /// gets updates.
        /// </summary>
        private Dictionary<ushort, UcMaterialItem<TMaterialUsing>> UcMaterialItemDic = new Dictionary<ushort, UcMaterialItem<TMaterialUsing>>();
        /// <summary>
        /// The popup created by the last click; the else branch in Ucitem_MaterialItemSelected
        /// re-initialises it.
        /// </summary>
        internal TFrmPopupMaterialBase FrmPopupMaterial;

        /// <summary>
        /// 补偿未按照列表排序的高度（需手动添加，一般和表头同高）
        /// </summary>
        [System.ComponentModel.Browsable(true), 
            System.ComponentModel.Category("Appearance"), 
            System.ComponentModel.DefaultValue(0), 
            System.ComponentModel.Description("补偿组件高度差值")]
        public int Compensation { get; set; } = 0;


        public UcMaterialList()
        {
            InitializeComponent();
        }

        public UcMaterialList(IDictionary<string, ushort> materialLocations, IMaterialUsingInternalManager<TMaterialUsing> materialUsingManager)
        {
            InitializeComponent();

            MaterialLocations = materialLocations;
            MaterialUsingManager = materialUsingManager;
            // The subscription starts before Load. Records arriving before Load find no card and
            // are dropped.
            materialUsingManager.StatusChanged += MaterialUsingManager_StatusChanged;
            this.Disposed += UcMaterialList_Disposed;
        }

        private void UcMaterialList_Disposed(object? sender, EventArgs e)
        {
            MaterialUsingManager.StatusChanged -= MaterialUsingManager_StatusChanged;
        }

        private void MaterialUsingManager_StatusChanged(object? sender, TMaterialUsing e)
        {
            ReSetUcMaterialListValue(e);
        }

        /// <summary>
        /// Sizing example: with 7 locations and 3 columns there are Ceiling(7 / 3.0) = 3 rows. With
        /// a card height of h, the container becomes (h + 15) * 3 + 20 + Compensation. The
        /// throwaway card built with index 0 exists only to measure h.
        /// </summary>
        private void UcMaterialList_Load(object sender, EventArgs e)
        {
            var item = new UcMaterialItem<TMaterialUsing>(0, string.Empty);
            var rowCount = (int)Math.Ceiling(MaterialLocations.Count / (double)this.tlpMaterialItemList.ColumnCount);
            panelContainer.Height = (item.Height + 15) * rowCount + 20 + Compensation;
            this.tlpMaterialItemList.RowCount = rowCount;

            // i counts locations across all cells, x is the row and j the column, so the cards
            // fill each row left to right in the dictionary's enumeration order.
            for (int i = 0, x = 0; x < this.tlpMaterialItemList.RowCount; x++)
            {
                for (int j = 0; j < this.tlpMaterialItemList.ColumnCount; j++)
                {
                    // Past the last entry, ElementAtOrDefault gives a default pair whose Key is
                    // null, which ends the row. With 7 locations, row 2 gets one card and then
                    // stops.
                    var materialLocation = MaterialLocations.ElementAtOrDefault(i++);
                    if (materialLocation.Key == null)
                        break;
                    var ucitem = new UcMaterialItem<TMaterialUsing>(materialLocation.Value, materialLocation.Key)
                    { Dock = DockStyle.Fill };
                    this.tlpMaterialItemList.Controls.Add(ucitem);
                    this.tlpMaterialItemList.SetCellPosition(ucitem, new TableLayoutPanelCellPosition() { Column = j, Row = x });
                    ucitem.MaterialItemSelected += Ucitem_MaterialItemSelected;
                    lock (UcMaterialItemDic)
                        if (!UcMaterialItemDic.ContainsKey(materialLocation.Value))
                            UcMaterialItemDic.Add(materialLocation.Value, ucitem);
                }
                this.tlpMaterialItemList.SetDoubleBuffered(true);
            }

            // Fills the cards with records the manager already holds. Records whose position
            // number has no card are skipped.
            if (MaterialUsingManager._materialUsingList.Count > 0)
                this.MaterialUsingManager._materialUsingList.ForEach(materialusing =>
                {
                    if (UcMaterialItemDic.ContainsKey(materialusing.PositionNumber))
                        UcMaterialItemDic[materialusing.PositionNumber].SetUcMaterialItem(materialusing);
                });
        }

        private void ReSetUcMaterialListValue(TMaterialUsing materialUsing)
        {
            // Updates for position numbers with no card are dropped. The lock keeps this read off
            // the dictionary while Load is still filling it on the UI thread.
            lock (UcMaterialItemDic)
                if (UcMaterialItemDic.ContainsKey(materialUsing.PositionNumber))
                {
                    // The dictionary lookup runs later, on the UI thread, outside the lock. Only
                    // Load adds to the dictionary.
                    this.BeginInvoke(() =>
                    {
                        UcMaterialItemDic[materialUsing.PositionNumber].SetUcMaterialItem(materialUsing);
                    });
                }
        }

        private void Ucitem_MaterialItemSelected(object? sender, TMaterialUsing e)
        {
            if (sender is UcMaterialItem<TMaterialUsing> ucitem)
            {
                // IsVisible is read on the base form type rather than on an instance. While it
                // reports a popup as shown, a click only re-initialises FrmPopupMaterial with this
                // card's position and name.
                if (FrmPopupMaterialBase.IsVisible == false)
                {
                    FrmPopupMaterial = new TFrmPopupMaterialBase();
                    FrmPopupMaterial.Init(ucitem.PositionIndex, ucitem.PositionName);
                    FrmPopupMaterial.ShowDialog(this);
                    // A form shown with ShowDialog is not disposed when it closes, so it is
                    // disposed here once the dialog returns.
                    FrmPopupMaterial.Dispose();
                }
                else
                    FrmPopupMaterial.Init(ucitem.PositionIndex, ucitem.PositionName);
            }
        }
    }
}

/*
 * Fills the event and data tree views for one address block picked by reflection from the
 * manager's address object. The block's value is read dynamically and gets a request-side flag
 * from its block type and key. Then each property of the block, or of each element when it is an
 * array, goes to BuildTreeView, whose event and data nodes are appended to the two trees before
 * both are expanded.
 */
using Garretor.CIM.Entities.Monitor;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Garretor.CIM.UI.Forms.Other.Monitor
{
    public partial class FrmPopupAddressBlockMonitor<TtriggerBlock> : FrmPopupBase where TtriggerBlock : ITriggerBlock
    {
        public void BuildSelectBlock(string blockType, Type type, KeyValuePair<string, PropertyInfo> Address)
        {
            // Held as dynamic so the loops below can enumerate the value and read its properties
            // whatever its concrete type.
            dynamic objAddress = Address.Value.GetValue(CimManagerInstance.CimAddresses);
            // The request side by transfer direction: an LTM block shows it unless its key
            // contains COMMAND, and an MTL block when it does. Any other block type shows the
            // acknowledge side.
            bool isRequestSide = false;
            switch (blockType)
            {
                case "LTM":
                    if (!Address.Key.ToUpper().Contains("COMMAND"))
                        isRequestSide = true;
                    break;
                case "MTL":
                    if (Address.Key.ToUpper().Contains("COMMAND"))
                        isRequestSide = true;
                    break;
            }
            // Both trees are cleared first, so choosing another block replaces the shown nodes
            // rather than adding to them.
            tvBlockEvent.Nodes.Clear();
            tvBlockData.Nodes.Clear();
            if (Address.Value.PropertyType.IsArray)
            {
                // Array elements are numbered from 1 when passed to BuildTreeView, so the third
                // element gets 3; a single block passes 0 instead.
                var i = 1;
                foreach (var item in objAddress)
                {
                    foreach (var attribute in item.GetType().GetProperties())
                    {
                        (TreeNode[] events, TreeNode[] datas) nodes = this.BuildTreeView(type, attribute, item, i, isRequestSide);
                        tvBlockEvent.Nodes.AddRange(nodes.events);
                        tvBlockData.Nodes.AddRange(nodes.datas);
                    }
                    i++;
                }
            }
            else
            {
                foreach (var attribute in objAddress.GetType().GetProperties())
                {
                    (TreeNode[] events, TreeNode[] datas) nodes = this.BuildTreeView(type, attribute, objAddress, 0, isRequestSide);
                    tvBlockEvent.Nodes.AddRange(nodes.events);
                    tvBlockData.Nodes.AddRange(nodes.datas);
                }
            }
            tvBlockEvent.ExpandAll();
            tvBlockData.ExpandAll();
        }
    }
}

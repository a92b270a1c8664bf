/*
 * Refreshes the texts of the existing event and data trees from the current value of one address
 * property, read by reflection from the CIM address set. Each public property of that value, or of
 * each array element, goes through BuildTreeView, and the leaf texts of the nodes it returns are
 * copied into the tree roots in order. The trees must already hold the matching nodes.
 * BlockDataReflect calls the communicator's generic GetData for a type chosen at runtime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Windows.Forms;
using Garretor.CIM.Entities.Monitor;

namespace Garretor.CIM.UI.Forms.Other.Monitor
{
    public partial class FrmPopupAddressBlockMonitor<TtriggerBlock> : FrmPopupBase
        where TtriggerBlock : ITriggerBlock
    {
        public void RefreshSelectBlock(string blockType, Type type, KeyValuePair<string, PropertyInfo> Address)
        {
            // The value is read again on every refresh, so the trees show what the property holds
            // at call time.
            var obj = Address.Value.GetValue(CimManagerInstance.CimAddresses);

            // The request side is shown for "LTM" blocks unless the address name contains
            // "COMMAND", and for "MTL" blocks only when it does; any other block type shows the
            // acknowledge side.
            var isRequestSide = false;
            switch (blockType)
            {
                case "LTM":
                    if (!Address.Key.ToUpper().Contains("COMMAND")) isRequestSide = true;
                    break;
                case "MTL":
                    if (Address.Key.ToUpper().Contains("COMMAND")) isRequestSide = true;
                    break;
            }

            // Repainting of both trees is held until the EndUpdate calls, so the many text changes
            // are drawn once.
            tvBlockEvent.BeginUpdate();
            tvBlockData.BeginUpdate();

            // Each tree's root nodes are matched in the order BuildSelectBlock added them, so a
            // packet that yields several roots, such as a bit and an index, fills one each.
            int eventIndex = 0, dataIndex = 0;
            if (Address.Value.PropertyType.IsArray)
            {
                // Array elements are numbered from 1 for BuildTreeView, so the second element gets
                // 2; the non-array branch passes 0.
                var ArrayIndex = 1;
                foreach (var item in obj)
                {
                    // プロパティ情報を取得
                    foreach (var member in item.GetType().GetProperties())
                    {
                        (TreeNode[] events, TreeNode[] datas) result = BuildTreeView(type, member, item, ArrayIndex, isRequestSide);
                        foreach (var eventnode in result.events)
                        {
                            // The counters are not reset between elements, so each tree needs as
                            // many roots as all results together.
                            TreeNodeTextSet(tvBlockEvent.Nodes[eventIndex++], eventnode);
                        }

                        foreach (var datanode in result.datas)
                        {
                            TreeNodeTextSet(tvBlockData.Nodes[dataIndex++], datanode);
                        }
                    }

                    ArrayIndex++;
                }
            }
            else
            {
                foreach (var member in obj.GetType().GetProperties())
                {
                    (TreeNode[] events, TreeNode[] datas) result = BuildTreeView(type, member, obj, 0, isRequestSide);
                    foreach (var eventnode in result.events)
                    {
                        TreeNodeTextSet(tvBlockEvent.Nodes[eventIndex++], eventnode);
                    }

                    foreach (var datanode in result.datas)
                    {
                        TreeNodeTextSet(tvBlockData.Nodes[dataIndex++], datanode);
                    }
                }
            }

            tvBlockEvent.EndUpdate();
            tvBlockData.EndUpdate();
        }

        /// <summary>
        /// Only leaf texts are copied; a node with children keeps its own text and is descended
        /// into. Origin is read at the same child indexes, so it needs at least Target's shape.
        /// </summary>
        private void TreeNodeTextSet(TreeNode Target, TreeNode Origin)
        {
            for (var i = 0; i < Target.Nodes.Count; i++)
            {
                if (Target.Nodes[i].Nodes.Count > 0)
                    TreeNodeTextSet(Target.Nodes[i], Origin.Nodes[i]);
                else Target.Nodes[i].Text = Origin.Nodes[i].Text;
            }
        }

        public dynamic BlockDataReflect(Type type, object cimaddress)
        {
            // Takes the first public method named GetData on the communicator's runtime type,
            // binds it to type and invokes it with the address.
            MethodInfo[] methods = CimManagerInstance.Communicator.GetType().GetMethods();
            var method = methods.FirstOrDefault(x => x.Name == "GetData");
            var trueMethod = method.MakeGenericMethod(type);
            return trueMethod.Invoke(CimManagerInstance.Communicator, new object[] { cimaddress });
        }
    }
}

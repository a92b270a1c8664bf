using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Garretor.CIM.Entities;
using Garretor.CIM.Entities.Monitor;
using Garretor.Comms;
using Garretor.Comms.Accessors;

namespace Garretor.CIM.UI.Forms.Other.Monitor
{
    public partial class FrmPopupAddressBlockMonitor<TtriggerBlock> : FrmPopupBase
        where TtriggerBlock : ITriggerBlock
    {
        #region その他の処理
        /// <summary>
        /// Builds the tree entries for one address property of a block. isRequestSide picks the
        /// request side (EventBit, DataInput) over the acknowledge side (EventAck, DataReturn),
        /// while Index is shown on both sides, labelled ReqIndex or AckIndex.
        /// </summary>
        private (TreeNode[] reqTree, TreeNode[] ackTree) BuildTreeView(Type type, dynamic addressProperty, dynamic address, int seq, bool isRequestSide)
        {
            var reqTree = new List<TreeNode>();
            var ackTree = new List<TreeNode>();

            try
            {
                //Bit
                if (addressProperty.Name == "EventBit" && isRequestSide)
                {
                    var blockType = blocksType.dataType.First();
                    var convert = (CCLinkAddress)address.EventBit;
                    var result = BlockDataReflect(blockType, convert);
                    TreeNode treeNode = DisplayBitOrIndex(result.Result.GetType(), "ReqBit", result.trigger.Result, seq);
                    reqTree.Add(treeNode);
                }
                if (addressProperty.Name == "DataInput" && isRequestSide)
                {
                    var blockType = type;
                    var convert = (CCLinkAddress)address.DataInput;
                    var result = BlockDataReflect(blockType, convert);
                    TreeNode treeNode = DisplayBlockData(result.Result.GetType(), result.Result, seq);
                    ackTree.Add(treeNode);
                }

                if (addressProperty.Name == "EventAck" && !isRequestSide)
                {
                    var blockType = blocksType.dataType.First();
                    var convert = (CCLinkAddress)address.EventAck;
                    var result = BlockDataReflect(blockType, convert);
                    // The acknowledge bit goes into reqTree as well, so that tree holds the bit
                    // and index entries for either side, and ackTree holds only the block data.
                    TreeNode treeNode = DisplayBitOrIndex(result.Result.GetType(), "AckBit", result.trigger.Result, seq);
                    reqTree.Add(treeNode);
                }
                if (addressProperty.Name == "DataReturn" && !isRequestSide)
                {
                    var blockType = type;
                    var convert = (CCLinkAddress)address.DataReturn;
                    var result = BlockDataReflect(blockType, convert);
                    TreeNode treeNode = DisplayBlockData(result.Result.GetType(), result.Result, seq);
                    ackTree.Add(treeNode);
                }

                //Word
                if (addressProperty.Name == "Index")
                {
                    var blockType = blocksType.dataType.First();
                    var convert = (CCLinkAddress)address.Index;
                    var result = BlockDataReflect(blockType, convert);
                    TreeNode treeNode = DisplayBitOrIndex(result.Result.GetType(), isRequestSide ? "ReqIndex" : "AckIndex", result.trigger.Result, seq);
                    reqTree.Add(treeNode);
                }
            }
            catch (Exception ex)
            {
                // Any failure here, such as a missing member on the dynamic address or an empty
                // blocksType.dataType, is only written to debug output, so the caller gets whatever
                // entries were built before it.
                System.Diagnostics.Debug.WriteLine(ex.StackTrace);
            }

            // When no property name matches, both arrays come back empty rather than null.
            return (reqTree.ToArray(), ackTree.ToArray());
        }
        #endregion
    }
}

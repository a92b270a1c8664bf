/*
 * Shows CIM block objects as trees, read by reflection, in a WinForms popup. The constructor
 * gathers the classes of two namespaces in a named assembly (the LTM and MTL sets) and the public
 * properties of the accessor's CimAddresses object. Load binds these to the two combo boxes and
 * sets up a stopped timer. Execute finds the class in the chosen set whose name equals selectBlock
 * and passes it, with the selected address pair, to BuildSelectBlock; while live update is on,
 * each timer tick does the same through RefreshSelectBlock. DisplayBlockData and DisplayBitOrIndex
 * turn objects into TreeNode branches.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using Garretor.CIM.Entities.Monitor;

using Microsoft.Extensions.Hosting;


namespace Garretor.CIM.UI.Forms.Other.Monitor
{
    public partial class FrmPopupAddressBlockMonitor<TtriggerBlock> : FrmPopupBase where TtriggerBlock : ITriggerBlock
    {

        #region 内部变量

        private (IEnumerable<Type> dataType, IEnumerable<Type> LTMtype, IEnumerable<Type> MTLtype) blocksType;  //Block类型
        /// <summary>
        /// Name and PropertyInfo of each public instance property of CimAddresses, in reflection
        /// order; bound to cbbEventName, so its SelectedItem is one of these pairs. It stays empty
        /// if the constructor throws before the loop fills it.
        /// </summary>
        private List<KeyValuePair<string, PropertyInfo>> cimAddresses = new List<KeyValuePair<string, PropertyInfo>>();
        private (List<TreeNode> data, List<TreeNode> BlockEvent) propertyNodes; //树ControlNode
        /// <summary>
        /// Compared with Type.Name in the LTM and MTL sets; while empty it matches no class, so the
        /// lookup yields null.
        /// </summary>
        private string selectBlock = string.Empty;
        /// <summary>
        /// Declared dynamic, so the CimAddresses member is resolved at run time; if the object
        /// lacks it, the binder throws and the constructor's catch shows the message.
        /// </summary>
        private dynamic CimManagerInstance;

        #endregion

        #region 控件

        private TableLayoutPanel tlpHeader;
        private TreeView tvBlockData;
        private TreeView tvBlockEvent;
        private ComboBox cbbEventName;
        private ComboBox cbbBlockType;
        private Button btnExecute;
        private SplitContainer splitContainer1;
        private CheckBox cbLiveUpdate;
        private Timer timerMonitor;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region 构造

        /// <summary>
        /// Milliseconds for timerMonitor. It must be at least 1, because the WinForms Timer rejects
        /// smaller intervals when Load assigns it.
        /// </summary>
        private int TimerInterval { get; set; } = 0;

        public FrmPopupAddressBlockMonitor(object CimAccessorInternal, string projectAssemblyString, string ltmNamespaceString, string mtlNamespaceString, int Interval)
        {

            InitializeComponent();

            TimerInterval = Interval;
            try
            {
                CimManagerInstance = CimAccessorInternal;
                var properties = CimManagerInstance.CimAddresses.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);

                blocksType.dataType = new List<Type>() { typeof(TtriggerBlock) };
                // Where is deferred, so each later Count() or lookup enumerates the assembly's
                // types again rather than reading a stored list.
                blocksType.LTMtype = Assembly.Load(projectAssemblyString).GetTypes().Where(t => t.IsClass && t.Namespace == ltmNamespaceString);
                blocksType.MTLtype = Assembly.Load(projectAssemblyString).GetTypes().Where(t => t.IsClass && t.Namespace == mtlNamespaceString);

                // Both namespaces must yield at least one class. A failure is only shown in a
                // message box; the form is still created, and 监听 refuses to run.
                if (blocksType.LTMtype.Count() <= 0) throw new Exception("LTM命名空间下的Blocks数量为空，请确认命名空间参数填写是否正确");
                if (blocksType.MTLtype.Count() <= 0) throw new Exception("MTL命名空间下的Blocks数量为空，请确认命名空间参数填写是否正确");

                // Runs only after both namespace checks pass, so a failed check leaves the event
                // combo box with no entries.
                for (int i = 0; i < properties.Length; i++)
                {
                    cimAddresses.Add(new KeyValuePair<string, PropertyInfo>(properties[i].Name, properties[i]));
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }
        #endregion

        #region 窗体事件

        private void FrmPopupAddressBlockMonitor_Load(object sender, EventArgs e)
        {
            // FrmNum and FrmLimit come from FrmPopupBase; this load is counted before the check,
            // so the form that goes over the limit closes itself.
            FrmNum++;
            if (FrmNum > FrmLimit)
            {
                MessageBox.Show($"监视器同时存在数量超限（上限{FrmLimit}个）", "警告", MessageBoxButtons.OK);
                Close();
            }

            this.cbbBlockType.DataSource = new List<string>() { "LTM", "MTL" };

            this.cbbEventName.DisplayMember = "Key";
            this.cbbEventName.ValueMember = "Value";
            this.cbbEventName.DataSource = cimAddresses;

            this.propertyNodes.data = new List<TreeNode>();
            this.propertyNodes.BlockEvent = new List<TreeNode>();

            // Enabling and then stopping leaves the timer idle with its interval set; only
            // cbLiveUpdate starts it.
            timerMonitor.Enabled = true;
            timerMonitor.Interval = TimerInterval;
            timerMonitor.Stop();
            // Tick already runs on the UI thread; BeginInvoke queues the refresh behind pending UI
            // messages instead of running it inside the tick.
            timerMonitor.Tick += (_sender, _e) =>
            {
                this.BeginInvoke(() =>
                {
                    try
                    {
                        switch (cbbBlockType.SelectedItem.ToString())
                        {
                            case "LTM":
                                var Ltmtype = blocksType.LTMtype.Where(x => x.Name == this.selectBlock).FirstOrDefault();
                                // The cast throws if nothing is selected, for example when
                                // cimAddresses is empty; the catch below writes it to the debug
                                // output, so live refresh fails quietly on each tick.
                                var Laddress = (KeyValuePair<string, PropertyInfo>)cbbEventName.SelectedItem;
                                this.RefreshSelectBlock("LTM", Ltmtype, Laddress);
                                break;
                            case "MTL":
                                var Mtltype = blocksType.MTLtype.Where(x => x.Name == this.selectBlock).FirstOrDefault();
                                var Maddress = (KeyValuePair<string, PropertyInfo>)cbbEventName.SelectedItem;
                                this.RefreshSelectBlock("MTL", Mtltype, Maddress);
                                break;
                        }
                    }
                    catch (Exception ex) { Debug.WriteLine(ex.ToString()); }
                });
            };
        }

        #endregion

        private void btnExecute_Click(object sender, EventArgs e)
        {
            try
            {
                if (blocksType.LTMtype.Count() <= 0) throw new Exception("不可执行！LTM命名空间下的Blocks数量为空，请确认命名空间参数填写是否正确");
                if (blocksType.MTLtype.Count() <= 0) throw new Exception("不可执行！MTL命名空间下的Blocks数量为空，请确认命名空间参数填写是否正确");

                // selectBlock is read only after this call, so the order matters for the lookups
                // below.
                Lexical_Matching();
                switch (cbbBlockType.SelectedItem.ToString())
                {
                    case "LTM":
                        // FirstOrDefault passes null to BuildSelectBlock when no class in the set
                        // has the name held in selectBlock.
                        var Ltmtype = blocksType.LTMtype.Where(x => x.Name == this.selectBlock).FirstOrDefault();
                        var Laddress = (KeyValuePair<string, PropertyInfo>)cbbEventName.SelectedItem;
                        this.BuildSelectBlock("LTM", Ltmtype, Laddress);
                        break;
                    case "MTL":
                        var Mtltype = blocksType.MTLtype.Where(x => x.Name == this.selectBlock).FirstOrDefault();
                        var Maddress = (KeyValuePair<string, PropertyInfo>)cbbEventName.SelectedItem;
                        this.BuildSelectBlock("MTL", Mtltype, Maddress);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        private void cbLiveUpdate_CheckedChanged(object sender, EventArgs e)
        {
            if (cbLiveUpdate.Checked)
            {
                // Live refresh needs at least one tree already filled by a previous execute.
                if (tvBlockData.Nodes.Count <= 0 && tvBlockEvent.Nodes.Count <= 0)
                {
                    // Unchecking here raises CheckedChanged again, and that nested call runs the
                    // else branch below, so the controls stay enabled and the timer stays stopped
                    // before this return.
                    cbLiveUpdate.Checked = false;
                    MessageBox.Show("请先监听再实时刷新");
                    return;
                }
            }

            if (cbLiveUpdate.Checked)
            {
                // The selectors and execute stay locked while the timer runs, so each tick reads
                // the same block type and address that built the trees.
                cbbBlockType.Enabled = false;
                cbbEventName.Enabled = false;
                btnExecute.Enabled = false;
                timerMonitor.Start();
            }
            else
            {
                cbbBlockType.Enabled = true;
                cbbEventName.Enabled = true;
                btnExecute.Enabled = true;
                timerMonitor.Stop();
            }
        }

        #region TreeNode Action

        /// <summary>
        /// Builds one branch: the type name, suffixed by seq when seq is non-zero, with a single
        /// child reading 【key】entity. For example, type Foo, seq 2, key Bit0 and entity true give
        /// "Foo-2" with the child "【Bit0】True".
        /// </summary>
        private TreeNode DisplayBitOrIndex(Type type, string key, object entity, int seq)
        {
            TreeNode node = new TreeNode();
            try
            {
                node = new TreeNode(seq != 0 ? $"{type.Name}-{seq}" : type.Name);
                TreeNode bit = new TreeNode($"【{key}】{entity}");
                // The child is also kept in propertyNodes.data, so it can be reached later without
                // walking the tree.
                this.propertyNodes.data.Add(bit);
                node.Nodes.Add(bit);
            }
            catch (Exception ex) { Debug.WriteLine(ex.StackTrace); }
            finally { node.ExpandAll(); }
            return node;
        }

        #endregion

        #region Block View Action

        /// <summary>
        /// Walks the public properties of type on entity and adds one child per property, calling
        /// itself with seq 0 for nested class objects and for class elements of arrays. An
        /// exception stops the walk, and the node built so far is returned.
        /// </summary>
        private TreeNode DisplayBlockData(Type type, object entity, int seq)
        {
            TreeNode node = new TreeNode();
            try
            {
                node = new TreeNode(seq != 0 ? $"{type.Name}-{seq}" : type.Name);
                var propertys = type.GetProperties();
                foreach (var pi in propertys)
                {
                    if (pi.PropertyType.IsArray)
                    {
                        // A null array makes the foreach throw, which ends this node's walk at
                        // this property.
                        var array = pi.GetValue(entity) as Array;
                        var arrayNode = new TreeNode(pi.Name);  //Array Node

                        //判断数组类型
                        foreach (var item in array)
                        {
                            var itemType = item.GetType();
                            // Arrays are classes too, but they are handled above; strings count as
                            // classes and are excluded so that they print as text.
                            if (itemType.IsClass && itemType.Name != "String") //如果是複合型
                            {
                                var itemNode = DisplayBlockData(item.GetType(), item, 0);
                                arrayNode.Nodes.Add(itemNode);
                            }
                            else if (itemType.IsEnum)
                            {
                                // Prints the numeric value and then the name; for example, an item
                                // Running with value 2 gives "<Enum>【Item】2:Running".
                                arrayNode.Nodes.Add(new TreeNode($"<Enum>【Item】{Convert.ToInt32(item)}:{item}"));
                            }
                            else
                            {
                                arrayNode.Nodes.Add(new TreeNode($"<{itemType.Name}>【Item】{item}"));
                            }
                        }
                        node.Nodes.Add(arrayNode);
                    }
                    else if (pi.PropertyType.IsClass && pi.PropertyType.Name != "String") //如果是複合型
                    {
                        // For a null nested object, reading an instance property inside the
                        // recursive call throws; that call catches it and returns a node with only
                        // its type name and whatever children it added first.
                        var subNode = DisplayBlockData(pi.PropertyType, pi.GetValue(entity), 0);
                        node.Nodes.Add(subNode);
                    }
                    else if (pi.PropertyType.IsEnum)
                    {
                        object value = pi.GetValue(entity);
                        int index = Convert.ToInt32(value);
                        node.Nodes.Add(new TreeNode($"<Enum>【{pi.Name}】{index}:{value}"));
                    }
                    else if (pi.PropertyType.FullName.Contains("DateTime"))
                    {
                        object value = pi.GetValue(entity);
                        string values = "None";
                        // A boxed nullable with a value unboxes as DateTime, so the IFormattable
                        // cast works; a null provider formats with the current culture.
                        if (value != null) values = ((IFormattable)value).ToString("yyyy-MM-dd HH:mm:ss", null);
                        node.Nodes.Add(new TreeNode($"<{pi.PropertyType.Name}>【{pi.Name}】" + values));
                    }
                    else
                    {
                        // A property without a value, such as a null string, shows no text.
                        var value = pi.GetValue(entity)?.ToString();
                        node.Nodes.Add(new TreeNode($"<{pi.PropertyType.Name}>【{pi.Name}】" + value));
                    }
                }
            }
            catch (Exception ex) { Debug.WriteLine(ex.StackTrace); }
            finally { node.ExpandAll(); }
            return node;
        }

        #endregion

    }
}

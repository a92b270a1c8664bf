/*
 * Lets a user view and edit the register addresses that an AddressManager loads from and saves to
 * cim-addresses.json in the current working directory. On Load the control creates the manager for
 * CimAddressesType, loads it and builds an OffsetManager from AddressOffset. It then reflects the
 * public instance properties of the loaded address object and turns each one into tree nodes whose
 * Tag is a SetAddressModel. That model carries an editable Set*AddressPacket, which the
 * PropertyGrid shows. Addresses go out as hex text plus offset-derived local values, and on Save
 * the area and hex fields come back through ToInt32 into new packets, which are written to the
 * same properties by reflection before SaveAsync. Four packet families, Action, Index, Function
 * and Direct, are told apart by the prefix of the property type name, with Direct as the fallback,
 * and CimAddressesType and AddressOffset must be set before the control loads.
 */
using Garretor.CIM.Extensions;
using Garretor.CIM.Managers.Addresses;
using Garretor.Comms;
using Garretor.Comms.Accessors;
using Garretor.Comms.Communicators.Addresses;
using Garretor.Windows;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Garretor.CIM.UI.UserControls.Others.Addresses;
/// <summary>
/// 设置CIM通信寄存器地址
/// </summary>
public class UcCCLinkAddress : ThemeUserControl
{
    /// <summary>
    /// CIM CPU类别名称
    /// </summary>
    public Type? CimAddressesType { get; set; }

    /// <summary>
    /// Public instance properties of the loaded address object, captured once in Load; LoadTreeView
    /// and GetCimAddresses both walk this array, so building the tree and saving visit the same
    /// properties in the same order, and Refresh keeps using the array taken at load.
    /// </summary>
    private PropertyInfo[] _propInfos;
    /// <summary>
    /// Created in InitAsync; its CimAddresses object is read when the tree is built and overwritten
    /// property by property on Save, so every handler that touches it relies on Load having got
    /// past InitAsync.
    /// </summary>
    private AddressManager _addressManager;
    /// <summary>
    /// Built from AddressOffset in InitOffset and used only to fill the Local*Address fields shown
    /// next to each raw address.
    /// </summary>
    private OffsetManager _offsetManager;
    /// <summary>
    /// .NET format string for at least four uppercase hexadecimal digits, so an address of 26 shows
    /// as 001A and 4096 as 1000; the same string is passed to the JSON converter, ToHexString and
    /// the offset manager, so one setting drives all three.
    /// </summary>
    private const string _format = "X4";

    /// <summary>
    /// Designer-created controls: the tree and its Refresh, Add, Delete and Save buttons fill the
    /// left of the single tab, while the label and PropertyGrid for the selected node dock to the
    /// right of a splitter.
    /// </summary>
    private System.Windows.Forms.TabPage tabEditor;
    private System.Windows.Forms.TabControl tabMain;
    private System.Windows.Forms.PropertyGrid ppgCimAddress;
    private System.Windows.Forms.Splitter splitter1;
    private System.Windows.Forms.TreeView tvCimAddress;
    private System.Windows.Forms.TableLayoutPanel tlpPropertyGrid;
    private System.Windows.Forms.TableLayoutPanel tlpTreeView;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.Button btnAdd;
    private System.Windows.Forms.Button btnDelete;
    private System.Windows.Forms.Button btnSave;
    private System.Windows.Forms.Button btnRefresh;
    private System.Windows.Forms.Label lbTreeNodeName;

    /// <summary>
    /// 地址偏移
    /// </summary>
    public List<object>? AddressOffset { get; set; }

    /// <summary>
    /// Dispose releases this container only when it is non-null.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// 设置CIM通信寄存器地址
    /// </summary>
    public UcCCLinkAddress()
    {
        // Creates the controls and wires Load and the button Click handlers; the tree events and
        // the tree's runtime look are added later by InitUI.
        InitializeComponent();
    }

    /// <summary>
    /// 窗体加载
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private async void UcCCLinkAddress_Load(object sender, EventArgs e)
    {
        // Runs before the DesignMode check, so the tree styling and its DrawNode and AfterSelect
        // handlers apply in the designer too; it also replaces the designer's FullRowSelect of
        // true with false.
        InitUI();
        // At design time no file is read and the tree stays empty.
        if (!DesignMode)
        {
            // Load is async void, so every failure from the steps below has to be caught here;
            // nothing awaits this handler.
            try
            {
                // Must finish first, because the following lines read _addressManager, which
                // InitAsync creates and loads.
                await InitAsync();

                // The offset manager has to exist before LoadTreeView, which asks it for every
                // Local*Address value.
                InitOffset();

                // The runtime type of the loaded object is reflected rather than CimAddressesType
                // itself, and static properties are left out.
                _propInfos = _addressManager.CimAddresses.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
                LoadTreeView();
            }
            catch (Exception ex)
            {
                // Catches a missing CimAddressesType, a load error or a failure while building
                // nodes; the tree keeps whatever nodes were added before the failure.
                MessageBox.Show("加载失败！" + ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <returns></returns>
    private async Task InitAsync()
    {
        // WriteIndented spreads the saved file over several lines, IgnoreReadOnlyProperties leaves
        // get-only properties out of the output, and ReadCommentHandling.Skip lets the file
        // contain JSON comments that are ignored on read.
        JsonSerializerOptions options = new JsonSerializerOptions { WriteIndented = true, IgnoreReadOnlyProperties = true, ReadCommentHandling = JsonCommentHandling.Skip };

        // 注册自定义转换器
        options.Converters.Add(new JsonRegisterAddressConverter(_format));
        // Enum values are read and written as their names rather than as numbers.
        options.Converters.Add(new JsonStringEnumConverter());

        // Checked before anything touches the file; the exception text is what the Load message
        // box shows.
        if (CimAddressesType == null)
        {
            throw new Exception("CimAddressesType不能为空.");
        }

        // 创建地址管理器
        _addressManager = new AddressManager(
            Path.Combine(Directory.GetCurrentDirectory(), "cim-addresses.json"),
            options,
            CimAddressesType);

        // Fills CimAddresses from the file; errors propagate to the catch in the Load handler.
        await _addressManager.LoadAsync();
    }

    /// <summary>
    /// 初始化偏移地址
    /// </summary>
    private void InitOffset()
    {
        // AddressOffset is passed as it stands, so it has to be assigned before the control's Load
        // event for the offsets to take effect.
        _offsetManager = new OffsetManager(AddressOffset);
    }

    /// <summary>
    /// 初始化UI
    /// </summary>
    private void InitUI()
    {
        // Starts the grid in the grey "nothing selected" look that AfterSelect restores whenever
        // no editable node is chosen.
        ppgCimAddress.ViewBackColor = SystemColors.Control;

        // Keeps the selected node highlighted while focus is in the PropertyGrid, so the user
        // still sees which address is being edited.
        tvCimAddress.HideSelection = false;
        // Owner-drawn text lets tvCimAddress_DrawNode paint the selected node in HotTrack with
        // white text, while lines, glyphs and unselected nodes stay system drawn.
        tvCimAddress.DrawMode = TreeViewDrawMode.OwnerDrawText;
        // With full-row select off, the highlight covers only the node's text bounds, which is the
        // rectangle DrawNode fills.
        tvCimAddress.FullRowSelect = false;
        tvCimAddress.ItemHeight = 18;
        tvCimAddress.BorderStyle = BorderStyle.FixedSingle;

        // Attached here rather than in InitializeComponent; because Load normally fires once, each
        // handler is attached once.
        tvCimAddress.DrawNode += tvCimAddress_DrawNode;
        tvCimAddress.AfterSelect += tvCimAddress_AfterSelect;
    }

    /// <summary>
    /// 获取工艺设备 Json 文件内容
    /// </summary>
    /// <param name="filepath"></param>
    /// <returns></returns>
    private string GetJsonFile(string filepath)
    {
        // Returns an empty string when the file is empty or has just been created.
        string fileText = string.Empty;
        // OpenOrCreate creates a missing file as empty instead of throwing, and
        // FileShare.ReadWrite lets other handles read or write the file while it is open here.
        using (FileStream fs = new FileStream(filepath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite))
        {
            // 实例化
            using (StreamReader sr = new StreamReader(fs, Encoding.UTF8))
            {
                fileText = sr.ReadToEnd();
            }
        }
        return fileText;
    }

    /// <summary>
    /// 加载TreeView
    /// </summary>
    private void LoadTreeView()
    {
        // Clearing first lets Refresh call this again without duplicating nodes; the old edit
        // objects go with the old nodes, so unsaved edits are discarded.
        tvCimAddress.Nodes.Clear();

        // The root has no Name and no Tag; AfterSelect recognises it by its text, and the Find by
        // property name in GetCimAddresses never matches it.
        TreeNode rootTreeNode = new TreeNode("CimAddresses");
        tvCimAddress.Nodes.Add(rootTreeNode);

        // One pass per reflected property in _propInfos order, so the tree lists properties in
        // that order.
        _propInfos.ForEach(propInfo =>
        {
            // Array properties get a group node whose children are the elements; single packets
            // hang directly off the root.
            if (propInfo.PropertyType.IsArray)
            {
                // The group's model has IsArray true and no PropertyObject; AfterSelect uses this
                // to enable Add, and GetCimAddresses uses it to rebuild the whole array from the
                // child nodes.
                SetAddressModel model = new SetAddressModel
                {
                    PropertyInfo = propInfo,
                    PropertyName = propInfo.Name,
                    PropertyType = propInfo.PropertyType,
                    IsArray = propInfo.PropertyType.IsArray,
                    IsChild = false
                };

                // Name holds the plain property name without the [] suffix shown in Text, because
                // GetCimAddresses finds nodes by Name.
                TreeNode treeNode = new TreeNode
                {
                    Text = propInfo.Name + "[]",
                    Name = propInfo.Name,
                    Tag = model
                };
                rootTreeNode.Nodes.Add(treeNode);

                // The Name of an array type includes the brackets, for example
                // ActionAddressPacket`1[], which still starts with the prefix that
                // LoadTreeNodeByParentNode tests.
                LoadTreeNodeByParentNode(treeNode, propInfo, propInfo.PropertyType.Name);
            }
            else
            {
                LoadTreeNodeByParentNode(rootTreeNode, propInfo, propInfo.PropertyType.Name);
            }
        });

        tvCimAddress.ExpandAll();
    }

    /// <summary>
    /// 加载树节点
    /// </summary>
    /// <param name="parentNode"></param>
    /// <param name="propertyInfo"></param>
    /// <param name="propertyTypeName"></param>
    private void LoadTreeNodeByParentNode(TreeNode parentNode, PropertyInfo? propertyInfo, string propertyTypeName)
    {
        // nameof on a closed generic gives only the simple name, ActionAddressPacket, while the
        // reflected type name carries the arity, as in ActionAddressPacket`1 or
        // ActionAddressPacket`1[]; StartsWith lets both match. None of the four prefixes starts
        // another, so the order of the tests does not change the outcome, and any other type name
        // falls through to the Direct branch.
        if (propertyTypeName.StartsWith(nameof(ActionAddressPacket<CCLinkAddress>)))
        {
            // A null property adds nothing; the calls in LoadTreeView always pass a reflected
            // property.
            if (propertyInfo != null)
            {
                if (propertyInfo.PropertyType.IsArray)
                {
                    // as yields null when the property holds null or a different array type, and
                    // then no child nodes are added, leaving an empty group.
                    ActionAddressPacket<CCLinkAddress>[] packets = propertyInfo.GetValue(_addressManager.CimAddresses) as ActionAddressPacket<CCLinkAddress>[];
                    if (packets != null)
                    {
                        // One child node per element, in array order; Save rebuilds the array from
                        // the children in tree order, so the order survives a round trip.
                        foreach (var packet in packets)
                        {
                            // Child nodes reuse the property name as Text and Name and are marked
                            // IsChild, which is what lets Delete remove them.
                            TreeNode treeNode = new TreeNode
                            {
                                Text = propertyInfo.Name,
                                Name = propertyInfo.Name,
                                Tag = new SetAddressModel
                                {
                                    PropertyInfo = propertyInfo,
                                    PropertyName = propertyInfo.Name,
                                    PropertyType = propertyInfo.PropertyType,
                                    IsArray = false,
                                    IsChild = true,
                                    PropertyObject = new SetActionAddressPacket
                                    {
                                        EventBitArea = packet.EventBit.Value.Area,
                                        EventBitAddress = IntExtensions.ToHexString(packet.EventBit.Value.Address.Address, _format),
                                        LocalBitAddress = _offsetManager.GetOffsetAddressValue(packet.EventBit, _format),

                                        EventAckArea = packet.EventAck.Value.Area,
                                        EventAckAddress = IntExtensions.ToHexString(packet.EventAck.Value.Address.Address, _format),
                                        LocalAckAddress = _offsetManager.GetOffsetAddressValue(packet.EventAck, _format),

                                        DataInputArea = packet.DataInput.Value.Area,
                                        DataInputAddress = IntExtensions.ToHexString(packet.DataInput.Value.Address.Address, _format),
                                        LocalInputAddress = _offsetManager.GetOffsetAddressValue(packet.DataInput, _format),
                                    }
                                }
                            };
                            parentNode.Nodes.Add(treeNode);
                        }
                    }
                }
                else
                {
                    // The edit model is created even when the property holds null or another type,
                    // so the node always appears, with blank fields that Save turns into address
                    // 0.
                    SetActionAddressPacket model = new SetActionAddressPacket();
                    if (propertyInfo.GetValue(_addressManager.CimAddresses) is ActionAddressPacket<CCLinkAddress> packet)
                    {
                        // Area is copied as is, the raw register number becomes hex text through
                        // _format (26 shows as 001A), and the local value comes from the whole
                        // EventBit address via the offset manager; on Save only the area and hex
                        // fields are read back.
                        model.EventBitArea = packet.EventBit.Value.Area;
                        model.EventBitAddress = IntExtensions.ToHexString(packet.EventBit.Value.Address.Address, _format);
                        model.LocalBitAddress = _offsetManager.GetOffsetAddressValue(packet.EventBit, _format);

                        model.EventAckArea = packet.EventAck.Value.Area;
                        model.EventAckAddress = IntExtensions.ToHexString(packet.EventAck.Value.Address.Address, _format);
                        model.LocalAckAddress = _offsetManager.GetOffsetAddressValue(packet.EventAck, _format);

                        model.DataInputArea = packet.DataInput.Value.Area;
                        model.DataInputAddress = IntExtensions.ToHexString(packet.DataInput.Value.Address.Address, _format);
                        model.LocalInputAddress = _offsetManager.GetOffsetAddressValue(packet.DataInput, _format);
                    }
                    // IsChild false: a single packet can be edited but never deleted.
                    TreeNode treeNode = new TreeNode
                    {
                        Text = propertyInfo.Name,
                        Name = propertyInfo.Name,
                        Tag = new SetAddressModel
                        {
                            PropertyInfo = propertyInfo,
                            PropertyName = propertyInfo.Name,
                            PropertyType = propertyInfo.PropertyType,
                            IsArray = false,
                            IsChild = false,
                            PropertyObject = model
                        }
                    };
                    parentNode.Nodes.Add(treeNode);
                }
            }
        }
        else if (propertyTypeName.StartsWith(nameof(IndexAddressPacket<CCLinkAddress>)))
        {
            if (propertyInfo != null)
            {
                if (propertyInfo.PropertyType.IsArray)
                {
                    // The is pattern both checks the array type and skips a null value, leaving an
                    // empty group in either case.
                    if (propertyInfo.GetValue(_addressManager.CimAddresses) is IndexAddressPacket<CCLinkAddress>[] packets)
                    {
                        foreach (var packet in packets)
                        {
                            // Fields mirror the single-packet case below; EventIndex* holds the
                            // packet's Index address.
                            TreeNode treeNode = new TreeNode
                            {
                                Text = propertyInfo.Name,
                                Name = propertyInfo.Name,
                                Tag = new SetAddressModel
                                {
                                    PropertyInfo = propertyInfo,
                                    PropertyName = propertyInfo.Name,
                                    PropertyType = propertyInfo.PropertyType,
                                    IsArray = false,
                                    IsChild = true,
                                    PropertyObject = new SetIndexAddressPacket
                                    {
                                        EventIndexArea = packet.Index.Value.Area,
                                        EventIndexAddress = IntExtensions.ToHexString(packet.Index.Value.Address.Address, _format),
                                        LocalIndexAddress = _offsetManager.GetOffsetAddressValue(packet.Index, _format),

                                        DataInputArea = packet.DataInput.Value.Area,
                                        DataInputAddress = IntExtensions.ToHexString(packet.DataInput.Value.Address.Address, _format),
                                        LocalInputAddress = _offsetManager.GetOffsetAddressValue(packet.DataInput, _format),
                                    }
                                }
                            };
                            parentNode.Nodes.Add(treeNode);
                        }
                    }
                }
                else
                {
                    // Same fallback as the Action branch: a blank edit model when the property
                    // value is missing or of another type.
                    SetIndexAddressPacket model = new SetIndexAddressPacket();
                    if (propertyInfo.GetValue(_addressManager.CimAddresses) is IndexAddressPacket<CCLinkAddress> packet)
                    {
                        model.EventIndexArea = packet.Index.Value.Area;
                        model.EventIndexAddress = IntExtensions.ToHexString(packet.Index.Value.Address.Address, _format);
                        model.LocalIndexAddress = _offsetManager.GetOffsetAddressValue(packet.Index, _format);

                        model.DataInputArea = packet.DataInput.Value.Area;
                        model.DataInputAddress = IntExtensions.ToHexString(packet.DataInput.Value.Address.Address, _format);
                        model.LocalInputAddress = _offsetManager.GetOffsetAddressValue(packet.DataInput, _format);
                    }
                    TreeNode treeNode = new TreeNode
                    {
                        Text = propertyInfo.Name,
                        Name = propertyInfo.Name,
                        Tag = new SetAddressModel
                        {
                            PropertyInfo = propertyInfo,
                            PropertyName = propertyInfo.Name,
                            PropertyType = propertyInfo.PropertyType,
                            IsArray = false,
                            IsChild = false,
                            PropertyObject = model
                        }
                    };
                    parentNode.Nodes.Add(treeNode);
                }
            }
        }
        else if (propertyTypeName.StartsWith(nameof(FunctionAddressPacket<CCLinkAddress>)))
        {
            if (propertyInfo != null)
            {
                if (propertyInfo.PropertyType.IsArray)
                {
                    if (propertyInfo.GetValue(_addressManager.CimAddresses) is FunctionAddressPacket<CCLinkAddress>[] packets)
                    {
                        foreach (var packet in packets)
                        {
                            TreeNode treeNode = new TreeNode
                            {
                                Text = propertyInfo.Name,
                                Name = propertyInfo.Name,
                                Tag = new SetAddressModel
                                {
                                    PropertyInfo = propertyInfo,
                                    PropertyName = propertyInfo.Name,
                                    PropertyType = propertyInfo.PropertyType,
                                    IsArray = false,
                                    IsChild = true,
                                    PropertyObject = new SetFunctionAddressPacket
                                    {
                                        EventBitArea = packet.EventBit.Value.Area,
                                        EventBitAddress = IntExtensions.ToHexString(packet.EventBit.Value.Address.Address, _format),
                                        LocalBitAddress = _offsetManager.GetOffsetAddressValue(packet.EventBit, _format),

                                        EventAckArea = packet.EventAck.Value.Area,
                                        EventAckAddress = IntExtensions.ToHexString(packet.EventAck.Value.Address.Address, _format),
                                        LocalAckAddress = _offsetManager.GetOffsetAddressValue(packet.EventAck, _format),

                                        DataInputArea = packet.DataInput.Value.Area,
                                        DataInputAddress = IntExtensions.ToHexString(packet.DataInput.Value.Address.Address, _format),
                                        LocalInputAddress = _offsetManager.GetOffsetAddressValue(packet.DataInput, _format),

                                        DataReturnArea = packet.DataReturn.Value.Area,
                                        DataReturnAddress = IntExtensions.ToHexString(packet.DataReturn.Value.Address.Address, _format),
                                        LocalReturnAddress = _offsetManager.GetOffsetAddressValue(packet.DataReturn, _format),
                                    }
                                }
                            };
                            parentNode.Nodes.Add(treeNode);
                        }
                    }
                }
                else
                {
                    // Blank model when the value is absent; all four hex fields then save as 0.
                    SetFunctionAddressPacket model = new SetFunctionAddressPacket();
                    if (propertyInfo.GetValue(_addressManager.CimAddresses) is FunctionAddressPacket<CCLinkAddress> packet)
                    {
                        model.EventBitArea = packet.EventBit.Value.Area;
                        model.EventBitAddress = IntExtensions.ToHexString(packet.EventBit.Value.Address.Address, _format);
                        model.LocalBitAddress = _offsetManager.GetOffsetAddressValue(packet.EventBit, _format);

                        model.EventAckArea = packet.EventAck.Value.Area;
                        model.EventAckAddress = IntExtensions.ToHexString(packet.EventAck.Value.Address.Address, _format);
                        model.LocalAckAddress = _offsetManager.GetOffsetAddressValue(packet.EventAck, _format);

                        model.DataInputArea = packet.DataInput.Value.Area;
                        model.DataInputAddress = IntExtensions.ToHexString(packet.DataInput.Value.Address.Address, _format);
                        model.LocalInputAddress = _offsetManager.GetOffsetAddressValue(packet.DataInput, _format);

                        model.DataReturnArea = packet.DataReturn.Value.Area;
                        model.DataReturnAddress = IntExtensions.ToHexString(packet.DataReturn.Value.Address.Address, _format);
                        model.LocalReturnAddress = _offsetManager.GetOffsetAddressValue(packet.DataReturn, _format);
                    }

                    TreeNode treeNode = new TreeNode
                    {
                        Text = propertyInfo.Name,
                        Name = propertyInfo.Name,
                        Tag = new SetAddressModel
                        {
                            PropertyInfo = propertyInfo,
                            PropertyName = propertyInfo.Name,
                            PropertyType = propertyInfo.PropertyType,
                            IsArray = false,
                            IsChild = false,
                            PropertyObject = model
                        }
                    };
                    parentNode.Nodes.Add(treeNode);
                }
            }
        }
        else
        {
            // Fallback for every type name that matched none of the prefixes above; only DataInput
            // is shown.
            if (propertyInfo != null)
            {
                if (propertyInfo.PropertyType.IsArray)
                {
                    // A property whose array has some other element type fails this cast and
                    // yields an empty group.
                    DirectAddressPacket<CCLinkAddress>[] packets = propertyInfo.GetValue(_addressManager.CimAddresses) as DirectAddressPacket<CCLinkAddress>[];
                    if (packets != null)
                    {
                        foreach (var packet in packets)
                        {
                            TreeNode treeNode = new TreeNode
                            {
                                Text = propertyInfo.Name,
                                Name = propertyInfo.Name,
                                Tag = new SetAddressModel
                                {
                                    PropertyInfo = propertyInfo,
                                    PropertyName = propertyInfo.Name,
                                    PropertyType = propertyInfo.PropertyType,
                                    IsArray = false,
                                    IsChild = true,
                                    PropertyObject = new SetDirectAddressPacket
                                    {
                                        DataInputArea = packet.DataInput.Value.Area,
                                        DataInputAddress = IntExtensions.ToHexString(packet.DataInput.Value.Address.Address, _format),
                                        LocalInputAddress = _offsetManager.GetOffsetAddressValue(packet.DataInput, _format),
                                    }
                                }
                            };
                            parentNode.Nodes.Add(treeNode);
                        }
                    }
                }
                else
                {
                    // For a non-array property of an unrecognised type the is test below fails,
                    // and the node still appears with a blank Direct model.
                    SetDirectAddressPacket model = new SetDirectAddressPacket();
                    if (propertyInfo.GetValue(_addressManager.CimAddresses) is DirectAddressPacket<CCLinkAddress> packet)
                    {
                        model.DataInputArea = packet.DataInput.Value.Area;
                        model.DataInputAddress = IntExtensions.ToHexString(packet.DataInput.Value.Address.Address, _format);
                        model.LocalInputAddress = _offsetManager.GetOffsetAddressValue(packet.DataInput, _format);
                    }

                    TreeNode treeNode = new TreeNode
                    {
                        Text = propertyInfo.Name,
                        Name = propertyInfo.Name,
                        Tag = new SetAddressModel
                        {
                            PropertyInfo = propertyInfo,
                            PropertyName = propertyInfo.Name,
                            PropertyType = propertyInfo.PropertyType,
                            IsArray = false,
                            IsChild = false,
                            PropertyObject = model
                        }
                    };
                    parentNode.Nodes.Add(treeNode);
                }
            }
        }
    }

    /// <summary>
    /// GetNewPropertyObject
    /// </summary>
    /// <param name="propertyInfo"></param>
    /// <param name="propertyTypeName"></param>
    /// <returns></returns>
    private object? GetNewPropertyObject(PropertyInfo? propertyInfo, string propertyTypeName)
    {
        // Picks the blank edit model for a new array element with the same prefix tests as
        // LoadTreeNodeByParentNode, so Add produces the exact type that GetChildTreeNode later
        // casts each child to.
        object? obj;

        if (propertyTypeName.StartsWith(nameof(ActionAddressPacket<CCLinkAddress>)))
        {
            obj = new SetActionAddressPacket();
        }
        else if (propertyTypeName.StartsWith(nameof(IndexAddressPacket<CCLinkAddress>)))
        {
            obj = new SetIndexAddressPacket();
        }
        else if (propertyTypeName.StartsWith(nameof(FunctionAddressPacket<CCLinkAddress>)))
        {
            obj = new SetFunctionAddressPacket();
        }
        else
        {
            // Anything unrecognised gets a Direct model, matching the Direct fallback used when
            // loading and saving.
            obj = new SetDirectAddressPacket();
        }

        return obj;
    }

    /// <summary>
    /// tvCAddress DrawNode
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void tvCimAddress_DrawNode(object? sender, DrawTreeNodeEventArgs e)
    {
        // Exact comparison: only a state of Selected alone takes the custom path, and any other
        // value, including Selected combined with other flags, falls back to default drawing.
        if (e.State == TreeNodeStates.Selected)
        {
            Brush backgroundBrush = SystemBrushes.HotTrack;
            // Fills the node's own bounds, which with full-row select off cover just the text
            // area.
            Rectangle backgroundRectangle = new Rectangle(e.Node.Bounds.Left, e.Node.Bounds.Top, e.Node.Bounds.Width, e.Node.Bounds.Height);
            e.Graphics.FillRectangle(backgroundBrush, backgroundRectangle);

            // Draws the text in white with the tree's font so it stays readable on the HotTrack
            // background.
            e.Graphics.DrawString(e.Node.Text, e.Node.TreeView.Font, Brushes.White, e.Bounds);
        }
        else
        {
            // Lets the system draw unselected nodes normally.
            e.DrawDefault = true;
        }
    }

    /// <summary>
    /// tvCAddress AfterSelect
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void tvCimAddress_AfterSelect(object sender, TreeViewEventArgs e)
    {
        // The root, found by its text, and an empty selection both leave the grid empty with Add
        // and Delete disabled, which keeps the buttons from acting on nodes without a model.
        if (tvCimAddress.SelectedNode != null && !tvCimAddress.SelectedNode.Text.Equals("CimAddresses"))
        {
            // TreeView Node Type
            SetAddressModel model = tvCimAddress.SelectedNode.Tag as SetAddressModel;
            if (model != null)
            {
                // Group node: there is nothing to edit, only Add is allowed, and the label shows
                // the property name.
                if (model.IsArray)
                {
                    ppgCimAddress.SelectedObject = null;
                    ppgCimAddress.ViewBackColor = SystemColors.Control;
                    ppgCimAddress.ViewForeColor = SystemColors.WindowText;

                    btnAdd.Enabled = true;
                    btnDelete.Enabled = false;

                    lbTreeNodeName.Text = model.PropertyName;
                }
                else
                {
                    // The grid edits the object stored in the node's Tag directly, so changes live
                    // in the tree until Save reads them back.
                    ppgCimAddress.SelectedObject = model.PropertyObject;
                    ppgCimAddress.ViewBackColor = SystemColors.Window;
                    ppgCimAddress.ViewForeColor = SystemColors.WindowText;

                    btnAdd.Enabled = false;
                    // Only array elements may be deleted; single-property nodes keep Delete
                    // disabled.
                    if (model.IsChild)
                    {
                        btnDelete.Enabled = true;
                    }
                    else
                    {
                        btnDelete.Enabled = false;
                    }

                    lbTreeNodeName.Text = model.PropertyName;
                }
            }
            else
            {
                // Fallback for a node whose Tag is not a SetAddressModel.
                ppgCimAddress.SelectedObject = null;
                ppgCimAddress.ViewBackColor = SystemColors.Control;
                ppgCimAddress.ViewForeColor = SystemColors.WindowText;

                btnAdd.Enabled = false;
                btnDelete.Enabled = false;

                lbTreeNodeName.Text = string.Empty;
            }
        }
        else
        {
            ppgCimAddress.SelectedObject = null;
            ppgCimAddress.ViewBackColor = SystemColors.Control;
            ppgCimAddress.ViewForeColor = SystemColors.WindowText;

            btnAdd.Enabled = false;
            btnDelete.Enabled = false;

            lbTreeNodeName.Text = string.Empty;
        }
    }

    /// <summary>
    /// btnAdd Click
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnAdd_Click(object sender, EventArgs e)
    {
        // Reachable only while Add is enabled, which AfterSelect does just for group nodes, so the
        // Tag here is a SetAddressModel with IsArray true.
        if (tvCimAddress.SelectedNode != null)
        {
            SetAddressModel model = tvCimAddress.SelectedNode.Tag as SetAddressModel;
            bool isArray = model.IsArray;
            if (isArray)
            {
                // The new element's model sets only PropertyType, IsChild and a blank edit object;
                // GetChildTreeNode reads nothing from child nodes except PropertyObject, so that
                // is enough for Save, and IsChild makes it deletable.
                TreeNode subTreeNode = new TreeNode
                {
                    Text = model.PropertyName,
                    Name = model.PropertyName,
                    Tag = new SetAddressModel
                    {
                        PropertyType = model.PropertyType,
                        IsArray = false,
                        IsChild = true,
                        PropertyObject = GetNewPropertyObject(model.PropertyInfo, model.PropertyType.Name)
                    }
                };
                // Appended last, so it becomes the last array element on Save; nothing reaches the
                // file until then.
                tvCimAddress.SelectedNode.Nodes.Add(subTreeNode);

                // Expands the group so the new element is visible.
                tvCimAddress.SelectedNode.ExpandAll();
            }
        }
    }

    /// <summary>
    /// btnDelete Click
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnDelete_Click(object sender, EventArgs e)
    {
        // Delete is enabled only for IsChild nodes, so the selected node has a parent group.
        if (tvCimAddress.SelectedNode != null)
        {
            SetAddressModel model = tvCimAddress.SelectedNode.Tag as SetAddressModel;
            if (model.IsChild)
            {
                // Removing by index changes only the tree; the array shrinks when Save rebuilds it
                // from the remaining children.
                int addressItemIndex = tvCimAddress.SelectedNode.Index;
                tvCimAddress.SelectedNode.Parent.Nodes.RemoveAt(addressItemIndex);
            }
        }
    }

    /// <summary>
    /// btnSave Click
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private async void btnSave_Click(object? sender, EventArgs e)
    {
        // async void handler: failures from SaveAsync are shown here because nothing awaits this
        // method.
        try
        {
            // GetCimAddresses shows its own error and returns false, in which case nothing is
            // written to the file.
            if (GetCimAddresses())
            {
                // Writes the in-memory CimAddresses that GetCimAddresses has just overwritten.
                await _addressManager.SaveAsync();

                MessageBox.Show("保存成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show("保存失败！" + ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// GetCimAddresses
    /// </summary>
    /// <returns></returns>
    private bool GetCimAddresses()
    {
        bool isOk = false;
        try
        {
            // Walks the same reflected properties as LoadTreeView; each one needs a node with its
            // Name, otherwise indexing [0] throws and the catch below reports it.
            _propInfos.ForEach(propInfo =>
            {
                // Array element nodes share the property's Name, so Find can return several nodes;
                // the one at index 0 is taken as the group or single node directly under the root.
                TreeNode treeNode = tvCimAddress.Nodes.Find(propInfo.Name, true)[0];
                SetAddressModel model = treeNode.Tag as SetAddressModel;

                // Group nodes rebuild the whole array from their children; every other node
                // becomes one packet.
                if (model.IsArray)
                {
                    // SetValue needs the value's runtime type to match the property;
                    // GetChildTreeNode returns the typed array made by ToArray, which meets that.
                    propInfo.SetValue(_addressManager.CimAddresses, GetChildTreeNode(treeNode));
                }
                else
                {
                    propInfo.SetValue(_addressManager.CimAddresses, GetAddressPacketObject(treeNode));
                }
            });

            // Reached only if every property was set; if one fails, the properties before it keep
            // their new values in memory even though nothing is saved.
            isOk = true;
        }
        catch (Exception ex)
        {
            // Any exception, including ones raised while converting the text fields, is reported
            // as bad input, and the method returns false.
            MessageBox.Show("输入格式不正确：" + ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        return isOk;
    }

    /// <summary>
    /// GetChildTreeNode
    /// </summary>
    /// <param name="treeNode"></param>
    /// <returns></returns>
    private object[] GetChildTreeNode(TreeNode treeNode)
    {
        // Declared object[] but assigned a typed packet array, which array covariance allows; an
        // empty group yields an empty array, not null.
        object[] result;

        SetAddressModel model = treeNode.Tag as SetAddressModel;

        // Dispatches on the group's property type name with the same prefixes used when loading;
        // each child is expected to hold the matching edit model type.
        if (model.PropertyType.Name.StartsWith(nameof(ActionAddressPacket<CCLinkAddress>)))
        {
            var packets = new List<ActionAddressPacket<CCLinkAddress>>();
            // Children are read in tree order, so Add and Delete directly set the order and count
            // of the elements written back.
            foreach (TreeNode subTreeNode in treeNode.Nodes)
            {
                SetAddressModel subModel = subTreeNode.Tag as SetAddressModel;
                SetActionAddressPacket addressPacket = subModel.PropertyObject as SetActionAddressPacket;

                // Blank hex text is replaced with 0 inside the edit object itself, so ToInt32
                // always gets text and the grid afterwards shows 0.
                if (string.IsNullOrWhiteSpace(addressPacket.EventBitAddress))
                {
                    addressPacket.EventBitAddress = "0";
                }
                if (string.IsNullOrWhiteSpace(addressPacket.EventAckAddress))
                {
                    addressPacket.EventAckAddress = "0";
                }
                if (string.IsNullOrWhiteSpace(addressPacket.DataInputAddress))
                {
                    addressPacket.DataInputAddress = "0";
                }

                // Every rebuilt address has BitLocation 0; only the area and register number come
                // from the edit model, and the Local*Address values are ignored.
                var eventBit = new Address<CCLinkAddress>
                {
                    Value = new CCLinkAddress
                    {
                        Area = addressPacket.EventBitArea,
                        Address = new RegisterAddress
                        {
                            Address = addressPacket.EventBitAddress.ToInt32(),
                            BitLocation = 0
                        }
                    }
                };
                var eventAck = new Address<CCLinkAddress>
                {
                    Value = new CCLinkAddress
                    {
                        Area = addressPacket.EventAckArea,
                        Address = new RegisterAddress
                        {
                            Address = addressPacket.EventAckAddress.ToInt32(),
                            BitLocation = 0
                        }
                    }
                };

                var data = new Address<CCLinkAddress>
                {
                    Value = new CCLinkAddress
                    {
                        Area = addressPacket.DataInputArea,
                        Address = new RegisterAddress
                        {
                            Address = addressPacket.DataInputAddress.ToInt32(),
                            BitLocation = 0
                        }
                    }
                };

                // Constructor order is event bit, ack, then data input.
                packets.Add(new ActionAddressPacket<CCLinkAddress>(eventBit, eventAck, data));
            }

            result = packets.ToArray();
        }
        else if (model.PropertyType.Name.StartsWith(nameof(IndexAddressPacket<CCLinkAddress>)))
        {
            var packets = new List<IndexAddressPacket<CCLinkAddress>>();

            foreach (TreeNode subTreeNode in treeNode.Nodes)
            {
                SetAddressModel subModel = subTreeNode.Tag as SetAddressModel;
                SetIndexAddressPacket addressPacket = subModel.PropertyObject as SetIndexAddressPacket;

                if (string.IsNullOrWhiteSpace(addressPacket.EventIndexAddress))
                {
                    addressPacket.EventIndexAddress = "0";
                }
                if (string.IsNullOrWhiteSpace(addressPacket.DataInputAddress))
                {
                    addressPacket.DataInputAddress = "0";
                }

                var eventIndex = new Address<CCLinkAddress>
                {
                    Value = new CCLinkAddress
                    {
                        Area = addressPacket.EventIndexArea,
                        Address = new RegisterAddress
                        {
                            Address = addressPacket.EventIndexAddress.ToInt32(),
                            BitLocation = 0
                        }
                    }
                };
                var data = new Address<CCLinkAddress>
                {
                    Value = new CCLinkAddress
                    {
                        Area = addressPacket.DataInputArea,
                        Address = new RegisterAddress
                        {
                            Address = addressPacket.DataInputAddress.ToInt32(),
                            BitLocation = 0
                        }
                    }
                };

                // Index packets are built from the index address and the data input, in that
                // order.
                packets.Add(new IndexAddressPacket<CCLinkAddress>(eventIndex, data));
            }

            result = packets.ToArray();
        }
        else if (model.PropertyType.Name.StartsWith(nameof(FunctionAddressPacket<CCLinkAddress>)))
        {
            var packets = new List<FunctionAddressPacket<CCLinkAddress>>();

            foreach (TreeNode subTreeNode in treeNode.Nodes)
            {
                SetAddressModel subModel = subTreeNode.Tag as SetAddressModel;
                SetFunctionAddressPacket addressPacket = subModel.PropertyObject as SetFunctionAddressPacket;

                if (string.IsNullOrWhiteSpace(addressPacket.EventBitAddress))
                {
                    addressPacket.EventBitAddress = "0";
                }
                if (string.IsNullOrWhiteSpace(addressPacket.EventAckAddress))
                {
                    addressPacket.EventAckAddress = "0";
                }
                if (string.IsNullOrWhiteSpace(addressPacket.DataInputAddress))
                {
                    addressPacket.DataInputAddress = "0";
                }
                if (string.IsNullOrWhiteSpace(addressPacket.DataReturnAddress))
                {
                    addressPacket.DataReturnAddress = "0";
                }

                var eventBit = new Address<CCLinkAddress>
                {
                    Value = new CCLinkAddress
                    {
                        Area = addressPacket.EventBitArea,
                        Address = new RegisterAddress
                        {
                            Address = addressPacket.EventBitAddress.ToInt32(),
                            BitLocation = 0
                        }
                    }
                };
                var eventAck = new Address<CCLinkAddress>
                {
                    Value = new CCLinkAddress
                    {
                        Area = addressPacket.EventAckArea,
                        Address = new RegisterAddress
                        {
                            Address = addressPacket.EventAckAddress.ToInt32(),
                            BitLocation = 0
                        }
                    }
                };

                var input = new Address<CCLinkAddress>
                {
                    Value = new CCLinkAddress
                    {
                        Area = addressPacket.DataInputArea,
                        Address = new RegisterAddress
                        {
                            Address = addressPacket.DataInputAddress.ToInt32(),
                            BitLocation = 0
                        }
                    }
                };
                // @return is needed because return is a C# keyword.
                var @return = new Address<CCLinkAddress>
                {
                    Value = new CCLinkAddress
                    {
                        Area = addressPacket.DataReturnArea,
                        Address = new RegisterAddress
                        {
                            Address = addressPacket.DataReturnAddress.ToInt32(),
                            BitLocation = 0
                        }
                    }
                };

                // Constructor order is event bit, ack, input, then return.
                packets.Add(new FunctionAddressPacket<CCLinkAddress>(eventBit, eventAck, input, @return));
            }

            result = packets.ToArray();
        }
        else
        {
            // The fallback branch turns every remaining group into DirectAddressPacket elements
            // carrying only DataInput.
            var packets = new List<DirectAddressPacket<CCLinkAddress>>();

            foreach (TreeNode subTreeNode in treeNode.Nodes)
            {
                SetAddressModel subModel = subTreeNode.Tag as SetAddressModel;
                SetDirectAddressPacket addressPacket = subModel.PropertyObject as SetDirectAddressPacket;

                if (string.IsNullOrWhiteSpace(addressPacket.DataInputAddress))
                {
                    addressPacket.DataInputAddress = "0";
                }

                var data = new Address<CCLinkAddress>
                {
                    Value = new CCLinkAddress
                    {
                        Area = addressPacket.DataInputArea,
                        Address = new RegisterAddress { Address = addressPacket.DataInputAddress.ToInt32(), BitLocation = 0 }
                    }
                };

                packets.Add(new DirectAddressPacket<CCLinkAddress>(data));
            }

            result = packets.ToArray();
        }
        return result;
    }

    /// <summary>
    /// GetAddressPacketObject
    /// </summary>
    /// <param name="treeNode"></param>
    /// <returns></returns>
    private object GetAddressPacketObject(TreeNode treeNode)
    {
        object obj;

        // Builds the single packet for a non-array property from its node's edit object, applying
        // the same blank-to-0 and BitLocation 0 rules as GetChildTreeNode.
        SetAddressModel model = treeNode.Tag as SetAddressModel;
        if (model.PropertyType.Name.StartsWith(nameof(ActionAddressPacket<CCLinkAddress>)))
        {
            SetActionAddressPacket addressPacket = model.PropertyObject as SetActionAddressPacket;

            if (string.IsNullOrWhiteSpace(addressPacket.EventBitAddress))
            {
                addressPacket.EventBitAddress = "0";
            }
            if (string.IsNullOrWhiteSpace(addressPacket.EventAckAddress))
            {
                addressPacket.EventAckAddress = "0";
            }
            if (string.IsNullOrWhiteSpace(addressPacket.DataInputAddress))
            {
                addressPacket.DataInputAddress = "0";
            }

            var eventBit = new Address<CCLinkAddress>
            {
                Value = new CCLinkAddress
                {
                    Area = addressPacket.EventBitArea,
                    Address = new RegisterAddress
                    {
                        Address = addressPacket.EventBitAddress.ToInt32(),
                        BitLocation = 0
                    }
                }
            };
            var eventAck = new Address<CCLinkAddress>
            {
                Value = new CCLinkAddress
                {
                    Area = addressPacket.EventAckArea,
                    Address = new RegisterAddress
                    {
                        Address = addressPacket.EventAckAddress.ToInt32(),
                        BitLocation = 0
                    }
                }
            };

            var data = new Address<CCLinkAddress>
            {
                Value = new CCLinkAddress
                {
                    Area = addressPacket.DataInputArea,
                    Address = new RegisterAddress
                    {
                        Address = addressPacket.DataInputAddress.ToInt32(),
                        BitLocation = 0
                    }
                }
            };

            var packet = new ActionAddressPacket<CCLinkAddress>(eventBit, eventAck, data);

            obj = packet;
        }
        else if (model.PropertyType.Name.StartsWith(nameof(IndexAddressPacket<CCLinkAddress>)))
        {
            SetIndexAddressPacket addressPacket = model.PropertyObject as SetIndexAddressPacket;

            // Only the index and data input fields exist for this family, so only those two are
            // defaulted.
            if (string.IsNullOrWhiteSpace(addressPacket.EventIndexAddress))
            {
                addressPacket.EventIndexAddress = "0";
            }
            if (string.IsNullOrWhiteSpace(addressPacket.DataInputAddress))
            {
                addressPacket.DataInputAddress = "0";
            }

            var eventIndex = new Address<CCLinkAddress>
            {
                Value = new CCLinkAddress
                {
                    Area = addressPacket.EventIndexArea,
                    Address = new RegisterAddress
                    {
                        Address = addressPacket.EventIndexAddress.ToInt32(),
                        BitLocation = 0
                    }
                }
            };
            var data = new Address<CCLinkAddress>
            {
                Value = new CCLinkAddress
                {
                    Area = addressPacket.DataInputArea,
                    Address = new RegisterAddress
                    {
                        Address = addressPacket.DataInputAddress.ToInt32(),
                        BitLocation = 0
                    }
                }
            };

            var packet = new IndexAddressPacket<CCLinkAddress>(eventIndex, data);

            obj = packet;
        }
        else if (model.PropertyType.Name.StartsWith(nameof(FunctionAddressPacket<CCLinkAddress>)))
        {
            SetFunctionAddressPacket addressPacket = model.PropertyObject as SetFunctionAddressPacket;

            // All four hex fields of a Function packet are defaulted to 0 when blank before
            // conversion.
            if (string.IsNullOrWhiteSpace(addressPacket.EventBitAddress))
            {
                addressPacket.EventBitAddress = "0";
            }
            if (string.IsNullOrWhiteSpace(addressPacket.EventAckAddress))
            {
                addressPacket.EventAckAddress = "0";
            }
            if (string.IsNullOrWhiteSpace(addressPacket.DataInputAddress))
            {
                addressPacket.DataInputAddress = "0";
            }
            if (string.IsNullOrWhiteSpace(addressPacket.DataReturnAddress))
            {
                addressPacket.DataReturnAddress = "0";
            }

            var eventBit = new Address<CCLinkAddress>
            {
                Value = new CCLinkAddress
                {
                    Area = addressPacket.EventBitArea,
                    Address = new RegisterAddress
                    {
                        Address = addressPacket.EventBitAddress.ToInt32(),
                        BitLocation = 0
                    }
                }
            };
            var eventAck = new Address<CCLinkAddress>
            {
                Value = new CCLinkAddress
                {
                    Area = addressPacket.EventAckArea,
                    Address = new RegisterAddress
                    {
                        Address = addressPacket.EventAckAddress.ToInt32(),
                        BitLocation = 0
                    }
                }
            };

            var input = new Address<CCLinkAddress>
            {
                Value = new CCLinkAddress
                {
                    Area = addressPacket.DataInputArea,
                    Address = new RegisterAddress
                    {
                        Address = addressPacket.DataInputAddress.ToInt32(),
                        BitLocation = 0
                    }
                }
            };

            var @return = new Address<CCLinkAddress>
            {
                Value = new CCLinkAddress
                {
                    Area = addressPacket.DataReturnArea,
                    Address = new RegisterAddress
                    {
                        Address = addressPacket.DataReturnAddress.ToInt32(),
                        BitLocation = 0
                    }
                }
            };

            var packet = new FunctionAddressPacket<CCLinkAddress>(eventBit, eventAck, input, @return);

            obj = packet;
        }
        else
        {
            SetDirectAddressPacket addressPacket = model.PropertyObject as SetDirectAddressPacket;

            // Blank input becomes 0, so the Direct packet always gets a number.
            if (string.IsNullOrWhiteSpace(addressPacket.DataInputAddress))
            {
                addressPacket.DataInputAddress = "0";
            }

            var data = new Address<CCLinkAddress>
            {
                Value = new CCLinkAddress
                {
                    Area = addressPacket.DataInputArea,
                    Address = new RegisterAddress
                    {
                        Address = addressPacket.DataInputAddress.ToInt32(),
                        BitLocation = 0
                    }
                }
            };

            // Built with an object initializer that sets DataInput, whereas array elements use the
            // constructor.
            var packet = new DirectAddressPacket<CCLinkAddress> { DataInput = data };

            obj = packet;
        }
        return obj;
    }

    /// <summary>
    /// btnRefresh Click
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private async void btnRefresh_Click(object sender, EventArgs e)
    {
        // Disabled during the reload so a second click cannot start an overlapping load and
        // rebuild.
        btnRefresh.Enabled = false;
        try
        {
            // Replaces CimAddresses from the file; the rebuild reuses the _propInfos taken at the
            // first load.
            await _addressManager.LoadAsync();
            // Rebuilding drops every unsaved change in the tree.
            LoadTreeView();
        }
        catch (Exception ex)
        {
            MessageBox.Show("加载失败！" + ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        // Re-enabled after both success and failure, since the catch above handles the exception.
        btnRefresh.Enabled = true;
    }

    #region 自动生成代码
    /// <summary>
    /// Dispose
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
        // Releases the component container when disposing managed resources; the base call then
        // disposes the child controls.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// InitializeComponent
    /// </summary>
    private void InitializeComponent()
    {
            this.tabEditor = new System.Windows.Forms.TabPage();
            this.tlpTreeView = new System.Windows.Forms.TableLayoutPanel();
            this.tvCimAddress = new System.Windows.Forms.TreeView();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.tlpPropertyGrid = new System.Windows.Forms.TableLayoutPanel();
            this.ppgCimAddress = new System.Windows.Forms.PropertyGrid();
            this.lbTreeNodeName = new System.Windows.Forms.Label();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabEditor.SuspendLayout();
            this.tlpTreeView.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tlpPropertyGrid.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabEditor
            // 
            this.tabEditor.BackColor = System.Drawing.SystemColors.Control;
            this.tabEditor.Controls.Add(this.tlpTreeView);
            this.tabEditor.Controls.Add(this.splitter1);
            this.tabEditor.Controls.Add(this.tlpPropertyGrid);
            this.tabEditor.Location = new System.Drawing.Point(4, 23);
            this.tabEditor.Name = "tabEditor";
            this.tabEditor.Padding = new System.Windows.Forms.Padding(3);
            this.tabEditor.Size = new System.Drawing.Size(792, 473);
            this.tabEditor.TabIndex = 0;
            this.tabEditor.Text = "Cim Address Edit";
            // 
            // tlpTreeView
            // 
            this.tlpTreeView.ColumnCount = 1;
            this.tlpTreeView.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTreeView.Controls.Add(this.tvCimAddress, 0, 1);
            this.tlpTreeView.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.tlpTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTreeView.Location = new System.Drawing.Point(3, 3);
            this.tlpTreeView.Name = "tlpTreeView";
            this.tlpTreeView.RowCount = 2;
            this.tlpTreeView.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tlpTreeView.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTreeView.Size = new System.Drawing.Size(507, 467);
            this.tlpTreeView.TabIndex = 4;
            // 
            // tvCimAddress
            // 
            this.tvCimAddress.BackColor = System.Drawing.SystemColors.Control;
            this.tvCimAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvCimAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvCimAddress.Font = new System.Drawing.Font("宋体", 10F);
            this.tvCimAddress.FullRowSelect = true;
            this.tvCimAddress.ItemHeight = 18;
            this.tvCimAddress.Location = new System.Drawing.Point(0, 36);
            this.tvCimAddress.Margin = new System.Windows.Forms.Padding(0);
            this.tvCimAddress.Name = "tvCimAddress";
            this.tvCimAddress.Size = new System.Drawing.Size(507, 437);
            this.tvCimAddress.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.Controls.Add(this.btnAdd, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnDelete, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnSave, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnRefresh, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(507, 36);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // btnAdd
            // 
            this.btnAdd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAdd.Location = new System.Drawing.Point(83, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(74, 30);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnDelete.Location = new System.Drawing.Point(163, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(74, 30);
            this.btnDelete.TabIndex = 1;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSave
            // 
            this.btnSave.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSave.Location = new System.Drawing.Point(430, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(74, 30);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnRefresh.Location = new System.Drawing.Point(3, 3);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(74, 30);
            this.btnRefresh.TabIndex = 3;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(510, 3);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 467);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // tlpPropertyGrid
            // 
            this.tlpPropertyGrid.ColumnCount = 1;
            this.tlpPropertyGrid.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPropertyGrid.Controls.Add(this.ppgCimAddress, 0, 1);
            this.tlpPropertyGrid.Controls.Add(this.lbTreeNodeName, 0, 0);
            this.tlpPropertyGrid.Dock = System.Windows.Forms.DockStyle.Right;
            this.tlpPropertyGrid.Location = new System.Drawing.Point(513, 3);
            this.tlpPropertyGrid.Margin = new System.Windows.Forms.Padding(0);
            this.tlpPropertyGrid.Name = "tlpPropertyGrid";
            this.tlpPropertyGrid.RowCount = 2;
            this.tlpPropertyGrid.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tlpPropertyGrid.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpPropertyGrid.Size = new System.Drawing.Size(276, 467);
            this.tlpPropertyGrid.TabIndex = 3;
            // 
            // ppgCimAddress
            // 
            this.ppgCimAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ppgCimAddress.Location = new System.Drawing.Point(0, 36);
            this.ppgCimAddress.Margin = new System.Windows.Forms.Padding(0);
            this.ppgCimAddress.Name = "ppgCimAddress";
            this.ppgCimAddress.Size = new System.Drawing.Size(276, 437);
            this.ppgCimAddress.TabIndex = 0;
            // 
            // lbTreeNodeName
            // 
            this.lbTreeNodeName.AutoSize = true;
            this.lbTreeNodeName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbTreeNodeName.Font = new System.Drawing.Font("宋体", 10F);
            this.lbTreeNodeName.Location = new System.Drawing.Point(0, 0);
            this.lbTreeNodeName.Margin = new System.Windows.Forms.Padding(0);
            this.lbTreeNodeName.Name = "lbTreeNodeName";
            this.lbTreeNodeName.Size = new System.Drawing.Size(276, 36);
            this.lbTreeNodeName.TabIndex = 1;
            this.lbTreeNodeName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tabEditor);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.Font = new System.Drawing.Font("宋体", 10F);
            this.tabMain.Location = new System.Drawing.Point(0, 0);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(800, 500);
            this.tabMain.TabIndex = 0;
            // 
            // UcSetAddress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tabMain);
            this.Name = "UcSetAddress";
            this.Size = new System.Drawing.Size(800, 500);
            this.Load += new System.EventHandler(this.UcCCLinkAddress_Load);
            this.tabEditor.ResumeLayout(false);
            this.tlpTreeView.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tlpPropertyGrid.ResumeLayout(false);
            this.tlpPropertyGrid.PerformLayout();
            this.tabMain.ResumeLayout(false);
            this.ResumeLayout(false);

    }
    #endregion
}

/*
 * Shows one downstream link signal bit as a lamp with a Test button beside it. The constructor
 * stores the manager and the bit and sets the starting lamp state. OnLoad names the label after
 * the bit and subscribes to the manager's DownstreamSignalChanged event, and Disposed removes that
 * subscription again. Change events for other bits are ignored. The Test button reads the bit
 * through the manager and writes back the opposite value.
 */
using System;
using Garretor.CIM.Entities.LinkSignals;
using Garretor.CIM.Managers.LinkSignals;
using Garretor.Comms.Accessors;
using Garretor.Windows;

namespace Garretor.CIM.UI.UserControls.LinkSignals
{
    /// <summary>
    /// 下行通讯信号显示
    /// </summary>
    public partial class UcDownStreamItem<TUpstreamSignalBitScheme, TDownstreamSignalBitScheme, TJobData> : ThemeUserControl
        where TUpstreamSignalBitScheme : Enum, new()
        where TDownstreamSignalBitScheme : Enum, new()
    {
        /// <summary>
        /// The single bit this row tracks; each change event's bit is compared to it with Equals.
        /// </summary>
        private readonly TDownstreamSignalBitScheme _signalBitScheme;
        private readonly ILinkSignalManager<TUpstreamSignalBitScheme, TDownstreamSignalBitScheme, TJobData> _linkSignalManager;
        
        public UcDownStreamItem(ILinkSignalManager<TUpstreamSignalBitScheme, TDownstreamSignalBitScheme, TJobData> linkSignalManager,TDownstreamSignalBitScheme signalBitScheme, bool signal)
        {
            _linkSignalManager = linkSignalManager;            
            _signalBitScheme = signalBitScheme;

            InitializeComponent();
            // slbSignal only exists after InitializeComponent, so the caller's starting state can
            // be applied only here.
            slbSignal.IsTurnOn = signal;
        }

        protected override void OnLoad(EventArgs e)
        {
            // In design mode nothing touches the manager or the bit, and the label keeps its
            // designer text.
            if (!DesignMode)
            {
                this.slbSignal.Text = _signalBitScheme!.ToString();                
                _linkSignalManager.DownstreamSignalChanged += LinkSignalManager_DownstreamSignalChanged;
                this.Disposed += UcDownStreamItem_Disposed;
            }

            base.OnLoad(e);
        }

        private void LinkSignalManager_DownstreamSignalChanged(object? sender, LinkSignalChangedEventAgrs<TDownstreamSignalBitScheme> e)
        {
            // The manager raises one event for every downstream bit, so only the matching bit may
            // move this lamp.
            if (e.LinkSignalBitScheme.Equals(_signalBitScheme))
                slbSignal.IsTurnOn = e.NewSignal;
        }

        private void UcDownStreamItem_Disposed(object? sender, EventArgs e)
        {
            // Without this, the manager's event keeps a reference to the disposed control and
            // keeps calling into it.
            _linkSignalManager.DownstreamSignalChanged -= LinkSignalManager_DownstreamSignalChanged;
        }

        private void btnTest_Click(object? sender, EventArgs e)
        {
            // This is a toggle: if the read gives Result true, false is written, and the other way
            // round.
            ExecuteResult<bool> result = _linkSignalManager.UpstreamLink_DownstreamSignalGet(_signalBitScheme);
            _linkSignalManager.UpstreamLink_DownstreamSignalSet(_signalBitScheme, !result.Result);
        }

        public void SetTestAble(bool isEnable)
        {
            btnTest.Enabled = isEnable;
        }

        public void SetTestVisiable(bool visible)
        {
            btnTest.Visible = visible;
        }
    }
}

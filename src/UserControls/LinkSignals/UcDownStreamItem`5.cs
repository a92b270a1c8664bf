/*
 * Shows one signal bit of a link that has both an upstream and a downstream side, with a Test
 * button. The row can show either a bit of the upstream link's downstream scheme or a bit of the
 * downstream link's downstream scheme. slbSignal.Tag holds a bool that selects the side, and
 * SetTestVisiable can change that side later. OnLoad subscribes to both change events. Each
 * handler updates the lamp only when Tag names its side and the event's bit equals the stored bit.
 * The label text is set only in SetTestVisiable, so until that is called it keeps the designer
 * text.
 */
using System;
using Garretor.CIM.Entities.LinkSignals;
using Garretor.CIM.Managers.LinkSignals;
using Garretor.Comms.Accessors;
using Garretor.Windows;

namespace Garretor.CIM.UI.UserControls.LinkSignals
{
    /// <summary>
    /// 双向通讯信号显示
    /// </summary>
    public partial class UcDownStreamItem<
        TUpstreamUpStreamSignalBitScheme,
        TUpstreamDownstreamSignalBitScheme,
        TDownstreamUpStreamSignalBitScheme,
        TDownstreamDownstreamSignalBitScheme,
        TJobData> : ThemeUserControl
        where TUpstreamUpStreamSignalBitScheme : Enum, new()
        where TUpstreamDownstreamSignalBitScheme : Enum, new()
        where TDownstreamUpStreamSignalBitScheme : Enum, new()
        where TDownstreamDownstreamSignalBitScheme : Enum, new()
    {
        /// <summary>
        /// Bit shown while Tag is false; its name becomes the label text when the Test button is
        /// hidden.
        /// </summary>
        private readonly TDownstreamDownstreamSignalBitScheme _downstreamsignalBitScheme;
        /// <summary>
        /// Bit shown while Tag is true, and the only bit the Test button toggles.
        /// </summary>
        private readonly TUpstreamDownstreamSignalBitScheme _upstreamsignalBitScheme;
        private readonly ILinkSignalManager<TUpstreamUpStreamSignalBitScheme, TUpstreamDownstreamSignalBitScheme, TDownstreamUpStreamSignalBitScheme, TDownstreamDownstreamSignalBitScheme, TJobData> _linkSignalManager;

        public UcDownStreamItem(ILinkSignalManager<TUpstreamUpStreamSignalBitScheme,
            TUpstreamDownstreamSignalBitScheme,
            TDownstreamUpStreamSignalBitScheme,
            TDownstreamDownstreamSignalBitScheme,
            TJobData> linkSignalManager,
            TDownstreamDownstreamSignalBitScheme downstreamsignalBitScheme,
            TUpstreamDownstreamSignalBitScheme upstreamsignalBitScheme,
            bool signal,
            bool upstream)
        {
            _linkSignalManager = linkSignalManager;
            _downstreamsignalBitScheme = downstreamsignalBitScheme;
            _upstreamsignalBitScheme = upstreamsignalBitScheme;

            InitializeComponent();

            slbSignal.IsTurnOn = signal;
            // Tag true means the upstream side. Both handlers cast Tag to bool, so it must always
            // hold a bool.
            slbSignal.Tag = upstream;
        }

        protected override void OnLoad(EventArgs e)
        {
            if (!DesignMode)
            {
                // Both events are subscribed whichever side is chosen, because SetTestVisiable can
                // switch sides after load.
                _linkSignalManager.UpstreamDownstreamSignalChanged += _linkSignalManager_UpstreamDownstreamSignalChanged;
                _linkSignalManager.DownstreamDownstreamSignalChanged += _linkSignalManager_DownstreamDownstreamSignalChanged;
                this.Disposed += UcDownStreamItem_Disposed;
            }

            base.OnLoad(e);
        }

        private void _linkSignalManager_UpstreamDownstreamSignalChanged(object? sender, LinkSignalChangedEventAgrs<TUpstreamDownstreamSignalBitScheme> e)
        {
            // Acts only while the upstream side is selected and the event names this row's
            // upstream bit.
            if ((bool)slbSignal.Tag)
                if (e.LinkSignalBitScheme.Equals(_upstreamsignalBitScheme))
                {                    
                    slbSignal.IsTurnOn = e.NewSignal;
                }
        }

        private void _linkSignalManager_DownstreamDownstreamSignalChanged(object? sender, LinkSignalChangedEventAgrs<TDownstreamDownstreamSignalBitScheme> e)
        {
            // The mirror case: acts only while the downstream side is selected and the bit
            // matches.
            if (!(bool)slbSignal.Tag)
                if (e.LinkSignalBitScheme.Equals(_downstreamsignalBitScheme))
                {
                    slbSignal.IsTurnOn = e.NewSignal;
                }
        }

        private void UcDownStreamItem_Disposed(object? sender, EventArgs e)
        {
            // Both subscriptions are removed, since both were added in OnLoad.
            _linkSignalManager.UpstreamDownstreamSignalChanged -= _linkSignalManager_UpstreamDownstreamSignalChanged;
            _linkSignalManager.DownstreamDownstreamSignalChanged -= _linkSignalManager_DownstreamDownstreamSignalChanged;
        }

        private void btnTest_Click(object? sender, EventArgs e)
        {
            // Always toggles the upstream bit, whichever side Tag selects: if the read gives
            // Result false, true is written.
            ExecuteResult<bool> result =_linkSignalManager.UpstreamLink_DownstreamSignalGet(_upstreamsignalBitScheme);
            _linkSignalManager.UpstreamLink_DownstreamSignalSet(_upstreamsignalBitScheme, !result.Result);
        }

        public void SetTestAble(bool isEnable)
        {
            btnTest.Enabled = isEnable;
        }

        public void SetTestVisiable(bool visible)
        {
            btnTest.Visible = visible;
            // The button's visibility also picks the side. For example, SetTestVisiable(false)
            // sets Tag to false, shows the downstream bit's name, and from then on only
            // DownstreamDownstreamSignalChanged moves the lamp. The lamp is not re-read here, so
            // it keeps its last value until an event arrives for the new side.
            slbSignal.Tag = visible;

            if (visible)
                slbSignal.Text = _upstreamsignalBitScheme.ToString();
            else
                slbSignal.Text = _downstreamsignalBitScheme.ToString();
        }
    }
}

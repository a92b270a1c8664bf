/*
 * Shows one link signal as a lamp and, in test mode, lets the user toggle it. The constructor
 * stores the manager and two bit positions, and puts a bool in the label's Tag that picks the
 * lamp's source: true follows the downstream link's upstream signals, false follows the upstream
 * link's. OnLoad subscribes to both change events, and each handler ignores changes from the other
 * source or from another bit. Disposed removes both handlers. SetTestVisiable switches the source,
 * the caption and the button together.
 */
using Garretor.CIM.Managers.LinkSignals;
using System;
using System.Windows.Forms;

namespace Garretor.CIM.UI.UserControls.LinkSignals
{
    public partial class UcUpStreamItem<TUpstreamUpStreamSignalBitScheme, TUpstreamDownstreamSignalBitScheme, TDownstreamUpStreamSignalBitScheme, TDownstreamDownstreamSignalBitScheme, TJobData> : Garretor.Windows.ThemeUserControl where TUpstreamUpStreamSignalBitScheme : Enum, new()
    where TUpstreamDownstreamSignalBitScheme : Enum, new()
    where TDownstreamUpStreamSignalBitScheme : Enum, new()
    where TDownstreamDownstreamSignalBitScheme : Enum, new()
    {
        private readonly TUpstreamUpStreamSignalBitScheme _upstreamsignalBitScheme;
        private readonly TDownstreamUpStreamSignalBitScheme _downstreamsignalBitScheme;
        private readonly ILinkSignalManager< TUpstreamUpStreamSignalBitScheme,  TUpstreamDownstreamSignalBitScheme,  TDownstreamUpStreamSignalBitScheme,  TDownstreamDownstreamSignalBitScheme, TJobData  > _linkSignalManager;

        public UcUpStreamItem(ILinkSignalManager<TUpstreamUpStreamSignalBitScheme, TUpstreamDownstreamSignalBitScheme, TDownstreamUpStreamSignalBitScheme, TDownstreamDownstreamSignalBitScheme, TJobData> linkSignalManager, TUpstreamUpStreamSignalBitScheme upstreamsignalBitScheme, TDownstreamUpStreamSignalBitScheme downstreamsignalBitScheme, bool signal, bool downstream)
        {
            _linkSignalManager = linkSignalManager;
            _downstreamsignalBitScheme = downstreamsignalBitScheme;
            _upstreamsignalBitScheme = upstreamsignalBitScheme;
            // InitializeComponent creates slbSignal, so it must run before the label is touched
            // below.
            InitializeComponent();

            slbSignal.IsTurnOn = signal;
            slbSignal.Tag = downstream;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Handlers are attached only at runtime. Disposed detaches them, so the manager stops
            // calling into a disposed control.
            if (!DesignMode)
            {
                _linkSignalManager.DownstreamUpStreamSignalChanged += _linkSignalManager_DownstreamUpStreamSignalChanged;

                _linkSignalManager.UpstreamUpStreamSignalChanged += _linkSignalManager_UpstreamUpStreamSignalChanged;

                this.Disposed += UcUpStreamItem_Disposed;
            }
            base.OnLoad(e);

        }

        private void _linkSignalManager_DownstreamUpStreamSignalChanged(object sender, LinkSignalChangedEventAgrs<TDownstreamUpStreamSignalBitScheme> e)
        {

            // Tag must hold a bool, or this cast throws. Only items that follow the downstream
            // link react, and only when the changed bit matches theirs.
            if ((bool)slbSignal.Tag)
            {
                if (e.LinkSignalBitScheme.Equals(_downstreamsignalBitScheme))
                {
                    slbSignal.IsTurnOn = e.NewSignal;
                }
            }
        }
        private void _linkSignalManager_UpstreamUpStreamSignalChanged(object sender, LinkSignalChangedEventAgrs<TUpstreamUpStreamSignalBitScheme> e)
        {
            // The mirror of the handler above: only items that follow the upstream link react.
            if (!(bool)slbSignal.Tag)
            {
                if (e.LinkSignalBitScheme.Equals(_upstreamsignalBitScheme))
                {
                    slbSignal.IsTurnOn = e.NewSignal;
                }
            }
        }

        private void UcUpStreamItem_Disposed(object sender, EventArgs e)
        {
            _linkSignalManager.DownstreamUpStreamSignalChanged -= _linkSignalManager_DownstreamUpStreamSignalChanged;
            _linkSignalManager.UpstreamUpStreamSignalChanged -= _linkSignalManager_UpstreamUpStreamSignalChanged;
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            // Reads the downstream link's upstream bit and writes back its inverse, so a current
            // false becomes true. This uses the downstream bit whatever Tag holds.
            var r = _linkSignalManager.DownstreamLink_UpstreamSignalGet(_downstreamsignalBitScheme);

            _linkSignalManager.DownstreamLink_UpstreamSignalSet(_downstreamsignalBitScheme, !r.Result);
        }

        public void SetTestAble(bool isEnable)
        {
            btnTest.Enabled = isEnable;
        }


        public void SetTestVisiable(bool visible)
        {
            btnTest.Visible = visible;
            // Showing the test button also makes the lamp follow the downstream link. This
            // overwrites the downstream flag passed to the constructor, and the caption becomes
            // the matching bit's name.
            slbSignal.Tag = visible;
            if (visible)
            {
                slbSignal.Text = _downstreamsignalBitScheme.ToString();
            }
            else
            {
                slbSignal.Text = _upstreamsignalBitScheme.ToString();
            }
        }
    }
}

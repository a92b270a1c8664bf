/*
 * Hosts a link-signal panel that shows one item control per upstream and per downstream bit-scheme
 * enum value and drives a shared link-signal manager from operator input. Outside design mode,
 * loading builds the items, applies the inline-show config to the radio buttons and starts with
 * item test controls disabled. The radio buttons set the manager's Identity and choose which
 * side's test controls show, and force-clear acts on that side. Force output toggles the manager
 * flag and enables item test controls, and the control's visibility is mirrored into the manager's
 * IsVisible.
 */
using Garretor.CIM.Entities.LinkSignals.Enums;
using Garretor.CIM.Languages;
using Garretor.CIM.Managers.LinkSignals;
using Garretor.Windows;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Garretor.CIM.UI.UserControls.LinkSignals
{
    public partial class UcLinkSignal<TUpstreamSignalBitScheme, TDownstreamSignalBitScheme, TJobData> : ThemeUserControl
          where TUpstreamSignalBitScheme : Enum, new() 
        where TDownstreamSignalBitScheme : Enum, new() 
    {
        /// <summary>
        /// The same manager instance is passed to every item control built on load, so they all
        /// read and write one shared state.
        /// </summary>
        private readonly ILinkSignalManager<TUpstreamSignalBitScheme, TDownstreamSignalBitScheme, TJobData> _linkSignalManager;
        public ILinkSignalManager<TUpstreamSignalBitScheme, TDownstreamSignalBitScheme, TJobData> LinkSignalManager => _linkSignalManager;

        public UcLinkSignal(ILinkSignalManager<TUpstreamSignalBitScheme, TDownstreamSignalBitScheme, TJobData> linkSignalManager)
        {
            _linkSignalManager = linkSignalManager;
            InitializeComponent();
            // The handler stays subscribed for the control's lifetime; Languager_LanguageChanged
            // guards against a missing handle.
            LanguageHelper.Instance.LanguageChanged += Languager_LanguageChanged;
        }

        protected override void OnLoad(EventArgs e)
        {
            if (!DesignMode)
            {
                // Set before base.OnLoad raises Load, so the manager is already marked visible
                // while the items are being built.
                _linkSignalManager.IsVisible = true;
                this.VisibleChanged += UcLinkSignal_VisibleChanged;
            }
            base.OnLoad(e);
        }

        private void UcLinkSignal_VisibleChanged(object sender, EventArgs e)
        {
            _linkSignalManager.IsVisible = this.Visible;
        }

        private void UcLinkSignal_Load(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                // Enum.GetValues returns an array of the enum type itself, so the cast yields one
                // entry per enum value; a scheme with 8 values gives 8 item controls.
                var upstreamEnumValues = (Enum.GetValues(typeof(TUpstreamSignalBitScheme)) as TUpstreamSignalBitScheme[]).ToList().AsReadOnly();
                var downstreamEnumValues = (Enum.GetValues(typeof(TDownstreamSignalBitScheme)) as TDownstreamSignalBitScheme[]).ToList().AsReadOnly();
                SuspendLayout();

                for (int i = 0; i < upstreamEnumValues.Count; i++)
                {
                    flpUpStream.Controls.Add(new UcUpStreamItem<TUpstreamSignalBitScheme, TDownstreamSignalBitScheme, TJobData>(_linkSignalManager, upstreamEnumValues[i], false));
                }

                for (int i = 0; i < downstreamEnumValues.Count(); i++)
                {
                    flpDownStream.Controls.Add(new UcDownStreamItem<TUpstreamSignalBitScheme, TDownstreamSignalBitScheme, TJobData>(_linkSignalManager, downstreamEnumValues[i], false));
                }

                ResumeLayout();

                // Setting a radio's Checked here raises RbStream_CheckedChanged, which sets
                // Identity and toggles item visibility, so this must run after the items exist.
                SetLinkSignalInlineChecked();

                // Items start read-only; only force-output mode enables them.
                SetUcItemEnable(false);
                
                LoadLocalize();
            }
        }

        private void Languager_LanguageChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Invoke moves LoadLocalize onto the UI thread and needs a window handle, so calls
                // before creation are skipped; any exception, such as from a disposed control, is
                // swallowed.
                if (this.IsHandleCreated)
                {
                    Invoke(() => LoadLocalize());
                }
            }
            catch (Exception)
            {
            }
        }

        private void LoadLocalize()
        {

        }

        private void SetLinkSignalInlineChecked()
        {
            // With both sides shown, the selection follows the manager's current Identity; any
            // other Identity value leaves both radios unchecked.
            if (_linkSignalManager.LinkSignalConfig.DownstreamInlineShow && _linkSignalManager.LinkSignalConfig.UpstreamInlineShow)
            {
                switch (_linkSignalManager.Identity)
                {
                    case LinkSignalType.DownStream:
                        rbDownStream.Checked = true;
                        break;

                    case LinkSignalType.UpStream:
                        rbUpStream.Checked = true;
                        break;

                    default:
                        break;
                }

            }
            else if (!_linkSignalManager.LinkSignalConfig.DownstreamInlineShow && _linkSignalManager.LinkSignalConfig.UpstreamInlineShow)
            {
                // Example: downstream hidden and upstream shown hides the downstream radio and
                // checks upstream, which sets Identity to UpStream.
                rbDownStream.Visible = false;
                rbUpStream.Checked = true;
            }
            else if (_linkSignalManager.LinkSignalConfig.DownstreamInlineShow && !_linkSignalManager.LinkSignalConfig.UpstreamInlineShow)
            {
                rbUpStream.Visible = false;
                rbDownStream.Checked = true;

            }
            else
            {
                // With neither side shown, there is no identity to pick and force output is hidden
                // too.
                this.rbDownStream.Visible = false;
                this.rbUpStream.Visible = false;
                this.btnForceOutput.Visible = false;
            }
        }

        /// <summary>
        /// Every control in both flow panels is cast to its item type, so adding any other control
        /// type to them would throw at these loops.
        /// </summary>
        private void Toggle(bool isUpstream)
        {
            foreach (UcUpStreamItem<TUpstreamSignalBitScheme, TDownstreamSignalBitScheme, TJobData> item in flpUpStream.Controls)
            {
                item.SetTestVisiable(isUpstream);
            }

            foreach (UcDownStreamItem<TUpstreamSignalBitScheme, TDownstreamSignalBitScheme, TJobData> item in flpDownStream.Controls)
            {
                item.SetTestVisiable(!isUpstream);
            }
        }

        private void ToggleComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The button is disabled for the duration so a second click cannot re-enter while the
        /// state flips.
        /// </summary>
        private void btnForceOutput_Click(object sender, EventArgs e)
        {
            this.btnForceOutput.Enabled = false;
            if (this.btnForceOutput.IsSelected)
            {
                _linkSignalManager.IsForceOutput = false;
                this.btnForceOutput.IsSelected = false;
                SetUcItemEnable(false);
                // The manager is signalled last, after the flag, the button state and the item
                // test controls have already been updated.
                _linkSignalManager.SignalForceOutput(false);
            }
            else
            {
                _linkSignalManager.IsForceOutput = true;
                this.btnForceOutput.IsSelected = true;
                SetUcItemEnable(true);
                _linkSignalManager.SignalForceOutput(true);
            }
            this.btnForceOutput.Enabled = true;
        }

        private void SetUcItemEnable(bool isEnable)
        {
            foreach (UcUpStreamItem<TUpstreamSignalBitScheme, TDownstreamSignalBitScheme, TJobData> item in flpUpStream.Controls)
            {
                item.SetTestAble(isEnable);
            }

            foreach (UcDownStreamItem<TUpstreamSignalBitScheme, TDownstreamSignalBitScheme, TJobData> item in flpDownStream.Controls)
            {
                item.SetTestAble(isEnable);
            }
        }

        private void RbStream_CheckedChanged(object sender, EventArgs e)
        {
            // Both radios share this handler, so it fires on the unchecked and the checked button;
            // Identity stays DownStream unless rbUpStream is checked.
            if (sender is RadioButton)
            {
                LinkSignalType identity = LinkSignalType.DownStream;
                if (rbUpStream.Checked)
                {
                    identity = LinkSignalType.UpStream;
                }
                _linkSignalManager.Identity = identity;
                // Example: with rbUpStream checked this calls Toggle(false), hiding upstream test
                // controls and showing downstream ones.
                Toggle(identity == LinkSignalType.DownStream);
            }

        }

        private void btnForceClear_Click(object sender, EventArgs e)
        {
            // Clears only the side matching the current Identity; any other value does nothing.
            switch (_linkSignalManager.Identity)
            {
                case LinkSignalType.DownStream:
                    this._linkSignalManager.DownStreamSignalForceClear();
                    break;
                case LinkSignalType.UpStream:
                    this._linkSignalManager.UpStreamSignalForceClear();
                    break;
                default:
                    break;
            }
        }
    }
}

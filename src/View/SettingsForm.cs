/*
 * Builds a settings dialog where a list of six entries picks which of six settings controls, all
 * stacked in one panel, is raised to the front. The general, HTTP, TCP and dictionary pages are
 * created directly. The audio and video pages come from player proxies looked up by id in the
 * player manager. Each time the form is activated the four directly created pages reload their
 * data, and accepting asks the two player pages to save before returning OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Norvovex.Components;
using Norvovex.Components.HttpConnect;
using Norvovex.Components.Playing;
using Norvovex.Components.TcpConnect;

namespace Norvovex.View
{
    internal partial class SettingsForm : Form
    {
        /// <summary>
        /// Page controls, all children of PnlMain; LstPages_SelectedIndexChanged picks among them
        /// by list position.
        /// </summary>
        private Control cntGeneral;
        private PlayerControl audioPlayerCtrl;
        private PlayerControl videoPlayerCtrl;
        private Control httpConnectCtrl;
        private Control tcpConnectCtrl;
        private Control dictionariesCtrl;

        public SettingsForm()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Called from the constructor after InitializeComponent, which must run first so that
        /// PnlMain exists.
        /// </summary>
        private void Init()
        {
            this.cntGeneral = new GeneralSettingsControl() { Dock = DockStyle.Fill };
            this.PnlMain.Controls.Add(this.cntGeneral);
            IList<PlayerProxy> playerProxies = PlayerManager.Instance.Proxies;

            // First throws InvalidOperationException if no proxy has this id, so the dialog cannot
            // be built unless both the audio and video players are registered.
            var playerProxy = playerProxies.First(p => p.Id.Equals("norvovex.playing.audio.v1"));
            this.audioPlayerCtrl = playerProxy.GetPlayerControl();
            this.PnlMain.Controls.Add(this.audioPlayerCtrl);

            playerProxy = playerProxies.First(p => p.Id.Equals("norvovex.playing.video.v1"));
            this.videoPlayerCtrl = playerProxy.GetPlayerControl();
            this.PnlMain.Controls.Add(this.videoPlayerCtrl);

            this.httpConnectCtrl = new HttpConnectSettings();
            this.PnlMain.Controls.Add(this.httpConnectCtrl);

            this.tcpConnectCtrl = new TcpConnectSettings();
            this.PnlMain.Controls.Add(this.tcpConnectCtrl);

            this.dictionariesCtrl = new DictionarySettings();
            this.PnlMain.Controls.Add(this.dictionariesCtrl);
        }

        /// <summary>
        /// The list also raises this event when the selection is cleared, so an empty selection is
        /// ignored and the current page stays in front.
        /// </summary>
        private void LstPages_SelectedIndexChanged(object s, EventArgs e)
        {
            if (this.LstPages.SelectedIndices.Count == 0)
            {
                return;
            }

            var index = this.LstPages.SelectedIndices[0];
            Control c;

            // The six items in LstPages come from resources, and their positions map to pages in
            // the same order; for example, index 2 raises the video page, and any index above 5
            // leaves the view unchanged.
            switch (index)
            {
                case 0: // General
                    c = this.cntGeneral;
                    break;
                case 1: // Audio
                    c = this.audioPlayerCtrl;
                    break;
                case 2: // Video
                    c = this.videoPlayerCtrl;
                    break;
                case 3: // Http Connection
                    c = this.httpConnectCtrl;
                    break;
                case 4: // Tcp Connection
                    c = this.tcpConnectCtrl;
                    break;
                case 5: // Dictionaries
                    c = this.dictionariesCtrl;
                    break;
                default:
                    c = null;
                    break;
            }

            if (c == null)
            {
                return;
            }
            // Pages overlap inside PnlMain, so raising one in the z-order is what shows it.
            c.BringToFront();
        }

        private void BtnAccept_Click(object s, EventArgs e)
        {
            // The button itself is set up with DialogResult Cancel, which it applies before
            // raising Click; assigning OK afterwards replaces it, so the dialog closes as
            // accepted.
            this.audioPlayerCtrl.SaveProperties();
            this.videoPlayerCtrl.SaveProperties();
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Runs on every activation, not only the first, so these pages reload their data whenever
        /// the user returns to the dialog; the as-casts match the types Init creates for each
        /// field.
        /// </summary>
        private void SettingsForm_Activated(object sender, EventArgs e)
        {
            (this.cntGeneral as GeneralSettingsControl).UpdateData();
            (this.httpConnectCtrl as HttpConnectSettings).UpdateData();
            (this.tcpConnectCtrl as TcpConnectSettings).UpdateData();
            (this.dictionariesCtrl as DictionarySettings).UpdateData();
        }
    }
}

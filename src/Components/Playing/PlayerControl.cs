namespace Norvovex.Components.Playing
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    #region Using Directives

    using Properties;
    using Norvovex.View;

    #endregion

    /// <summary>
    /// The settings page of one player: its status with start and stop, the editor of the player's
    /// properties, and the editor of each of its outputs, one per language.
    /// </summary>
    public class PlayerControl : UserControl
    {
        private readonly PlayerProxy proxy;
        private readonly PropertiesEditor editor;
        /// <summary>
        /// The editors of the outputs shown now; rebuilt whenever the player starts or stops.
        /// </summary>
        private readonly List<PropertiesEditor> outputEditors;
        private readonly List<Control> outputBoxes;

        private Panel PnlStatus;
        private PictureBox PbxStatus;
        private Label LblStatus;
        private Button BtnStartStop;
        private Panel PnlEditors;

        public PlayerControl(PlayerProxy proxy)
        {
            if (proxy == null)
            {
                throw new ArgumentNullException("proxy");
            }

            this.proxy = proxy;
            editor = proxy.GetPropertiesEditor();
            outputEditors = new List<PropertiesEditor>();
            outputBoxes = new List<Control>();

            InitializeComponent();

            Control control = editor.GetControl();
            control.Dock = DockStyle.Top;
            PnlEditors.Controls.Add(control);

            UpdateStatus();
            proxy.StatusChanged += Proxy_StatusChanged;
        }

        /// <summary>
        /// Applies the edits of the player's and the outputs' editors, each as an undoable command.
        /// </summary>
        public void SaveProperties()
        {
            editor.Save();
            foreach (PropertiesEditor e in outputEditors)
            {
                e.Save();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                proxy.StatusChanged -= Proxy_StatusChanged;
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            PnlStatus = new Panel();
            PbxStatus = new PictureBox();
            LblStatus = new Label();
            BtnStartStop = new Button();
            PnlEditors = new Panel();

            SuspendLayout();

            PbxStatus.Location = new Point(8, 12);
            PbxStatus.Size = new Size(16, 16);
            PbxStatus.SizeMode = PictureBoxSizeMode.Zoom;

            LblStatus.AutoSize = true;
            LblStatus.Location = new Point(30, 13);

            BtnStartStop.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            BtnStartStop.Location = new Point(292, 7);
            BtnStartStop.Size = new Size(100, 26);
            BtnStartStop.ImageAlign = ContentAlignment.MiddleLeft;
            BtnStartStop.TextImageRelation = TextImageRelation.ImageBeforeText;
            BtnStartStop.Click += BtnStartStop_Click;

            PnlStatus.Dock = DockStyle.Top;
            PnlStatus.Size = new Size(400, 40);
            PnlStatus.Controls.Add(PbxStatus);
            PnlStatus.Controls.Add(LblStatus);
            PnlStatus.Controls.Add(BtnStartStop);

            PnlEditors.AutoScroll = true;
            PnlEditors.Dock = DockStyle.Fill;
            PnlEditors.Padding = new Padding(4);

            Controls.Add(PnlEditors);
            Controls.Add(PnlStatus);
            Size = new Size(400, 300);

            ResumeLayout(false);
            PerformLayout();
        }

        #region Status

        private void UpdateStatus()
        {
            ComponentStatus status = proxy.Status;

            switch (status)
            {
                case ComponentStatus.Starting:
                    PbxStatus.Image = Resources.ActiveOff;
                    LblStatus.Text = Resources.Component_Starting;
                    break;
                case ComponentStatus.Running:
                    PbxStatus.Image = Resources.Ok;
                    LblStatus.Text = Resources.Component_Started;
                    break;
                case ComponentStatus.Stopping:
                    PbxStatus.Image = Resources.ActiveOff;
                    LblStatus.Text = Resources.Component_Stopping;
                    break;
                case ComponentStatus.Error:
                    PbxStatus.Image = Resources.Error;
                    LblStatus.Text = Resources.Component_Stopped;
                    break;
                case ComponentStatus.Disposed:
                    PbxStatus.Image = Resources.Disposed;
                    LblStatus.Text = Resources.Component_Stopped;
                    break;
                case ComponentStatus.Empty:
                    PbxStatus.Image = Resources.Empty;
                    LblStatus.Text = Resources.Component_Stopped;
                    break;
                default:
                    PbxStatus.Image = Resources.ActiveOff;
                    LblStatus.Text = Resources.Component_Stopped;
                    break;
            }

            if (status == ComponentStatus.Running)
            {
                BtnStartStop.Text = Resources.Component_Stop;
                BtnStartStop.Image = Resources.ActiveOff;
            }
            else
            {
                BtnStartStop.Text = status == ComponentStatus.Error ? Resources.Component_Restart : Resources.Component_Start;
                BtnStartStop.Image = Resources.ActiveOn;
            }
            // A player runs only for a project, so without one there is nothing to start.
            BtnStartStop.Enabled = proxy.Project != null
                                   && status != ComponentStatus.Starting
                                   && status != ComponentStatus.Stopping;

            UpdateOutputs();
        }

        /// <summary>
        /// Outputs exist only while the player runs, one per project language.
        /// </summary>
        private void UpdateOutputs()
        {
            foreach (Control box in outputBoxes)
            {
                PnlEditors.Controls.Remove(box);
                box.Dispose();
            }
            outputBoxes.Clear();
            outputEditors.Clear();

            Player player = proxy.Status == ComponentStatus.Running ? proxy.GetPlayer() : null;
            if (player == null)
            {
                return;
            }

            foreach (KeyValuePair<Language, Output> pair in player.Outputs)
            {
                PropertiesEditor e = pair.Value.GetPropertiesEditor();
                Control control = e.GetControl();
                control.Dock = DockStyle.Fill;

                var box = new GroupBox
                {
                    Text = pair.Key.ToString(),
                    Dock = DockStyle.Top,
                    Height = control.Height + 24
                };
                box.Controls.Add(control);

                // Docked controls stack from the back, so each new one goes behind the others to
                // land below them.
                PnlEditors.Controls.Add(box);
                box.BringToFront();

                outputBoxes.Add(box);
                outputEditors.Add(e);
            }
        }

        #endregion

        #region Routing

        private void BtnStartStop_Click(object s, EventArgs e)
        {
            try
            {
                if (proxy.Status == ComponentStatus.Running)
                {
                    proxy.Stop();
                }
                else
                {
                    proxy.Start();
                }
            }
            catch (Exception ex)
            {
                UserMessage.ShowError(ex.Message);
            }
        }

        private void Proxy_StatusChanged(object s, EventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }

            if (InvokeRequired)
            {
                BeginInvoke(new Action(UpdateStatus));
                return;
            }

            UpdateStatus();
        }

        #endregion
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace Norvovex.Components.Playing.Audio
{
    /// <summary>
    /// The settings dialog of the audio player: its volume and number of players, written to the
    /// properties only on OK.
    /// </summary>
    public class AudioPlayerEditor : Form
    {
        private readonly PropertyCollection properties;

        private Label LblVolume;
        private NumericUpDown NudVolume;
        private Label LblPlayers;
        private NumericUpDown NudPlayers;
        private Button BtnOk;
        private Button BtnCancel;

        public AudioPlayerEditor(PropertyCollection properties)
        {
            if (properties == null)
            {
                throw new ArgumentNullException("properties");
            }

            this.properties = properties;

            InitializeComponent();

            NudVolume.Value = properties.GetInt32(AudioPlayerProxy.VOLUME);
            NudPlayers.Value = properties.GetInt32(AudioPlayerProxy.NUMPLAYERS);
        }

        private void InitializeComponent()
        {
            LblVolume = new Label();
            NudVolume = new NumericUpDown();
            LblPlayers = new Label();
            NudPlayers = new NumericUpDown();
            BtnOk = new Button();
            BtnCancel = new Button();

            SuspendLayout();

            LblVolume.AutoSize = true;
            LblVolume.Location = new Point(12, 15);
            LblVolume.Text = "Volume";

            NudVolume.Location = new Point(110, 12);
            NudVolume.Size = new Size(70, 20);
            NudVolume.Minimum = 0;
            NudVolume.Maximum = 100;

            LblPlayers.AutoSize = true;
            LblPlayers.Location = new Point(12, 44);
            LblPlayers.Text = "Players";

            NudPlayers.Location = new Point(110, 41);
            NudPlayers.Size = new Size(70, 20);
            NudPlayers.Minimum = 1;
            NudPlayers.Maximum = 16;

            BtnOk.Location = new Point(76, 78);
            BtnOk.Size = new Size(75, 23);
            BtnOk.Text = "OK";
            BtnOk.Click += BtnOk_Click;

            BtnCancel.DialogResult = DialogResult.Cancel;
            BtnCancel.Location = new Point(157, 78);
            BtnCancel.Size = new Size(75, 23);
            BtnCancel.Text = "Cancel";

            AcceptButton = BtnOk;
            CancelButton = BtnCancel;
            ClientSize = new Size(244, 113);
            Controls.Add(LblVolume);
            Controls.Add(NudVolume);
            Controls.Add(LblPlayers);
            Controls.Add(NudPlayers);
            Controls.Add(BtnOk);
            Controls.Add(BtnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Audio";

            ResumeLayout(false);
            PerformLayout();
        }

        #region Routing

        private void BtnOk_Click(object s, EventArgs e)
        {
            properties.SetInt32(AudioPlayerProxy.VOLUME, (int)NudVolume.Value);
            properties.SetInt32(AudioPlayerProxy.NUMPLAYERS, (int)NudPlayers.Value);
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace Norvovex.Components.Playing.Audio
{
    /// <summary>
    /// The settings of the audio player: its volume, 0 to 100, and its number of players.
    /// </summary>
    public class AudioPlayerControl : UserControl
    {
        private readonly PropertyCollection properties;

        private Label LblVolume;
        private NumericUpDown NudVolume;
        private Label LblPlayers;
        private NumericUpDown NudPlayers;

        public AudioPlayerControl(PropertyCollection properties)
        {
            if (properties == null)
            {
                throw new ArgumentNullException("properties");
            }

            this.properties = properties;

            InitializeComponent();

            NudVolume.Value = properties.GetInt32(AudioPlayerProxy.VOLUME);
            NudPlayers.Value = properties.GetInt32(AudioPlayerProxy.NUMPLAYERS);
            NudVolume.ValueChanged += NudVolume_ValueChanged;
            NudPlayers.ValueChanged += NudPlayers_ValueChanged;
        }

        private void InitializeComponent()
        {
            LblVolume = new Label();
            NudVolume = new NumericUpDown();
            LblPlayers = new Label();
            NudPlayers = new NumericUpDown();

            SuspendLayout();

            LblVolume.AutoSize = true;
            LblVolume.Location = new Point(6, 9);
            LblVolume.Text = "Volume";

            NudVolume.Location = new Point(110, 6);
            NudVolume.Size = new Size(70, 20);
            NudVolume.Minimum = 0;
            NudVolume.Maximum = 100;

            LblPlayers.AutoSize = true;
            LblPlayers.Location = new Point(6, 36);
            LblPlayers.Text = "Players";

            NudPlayers.Location = new Point(110, 33);
            NudPlayers.Size = new Size(70, 20);
            NudPlayers.Minimum = 1;
            NudPlayers.Maximum = 16;

            Controls.Add(LblVolume);
            Controls.Add(NudVolume);
            Controls.Add(LblPlayers);
            Controls.Add(NudPlayers);
            Size = new Size(400, 62);

            ResumeLayout(false);
            PerformLayout();
        }

        #region Routing

        private void NudVolume_ValueChanged(object s, EventArgs e)
        {
            properties.SetInt32(AudioPlayerProxy.VOLUME, (int)NudVolume.Value);
        }

        private void NudPlayers_ValueChanged(object s, EventArgs e)
        {
            properties.SetInt32(AudioPlayerProxy.NUMPLAYERS, (int)NudPlayers.Value);
        }

        #endregion
    }
}

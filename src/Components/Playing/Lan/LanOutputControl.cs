using System;
using System.Drawing;
using System.Windows.Forms;

namespace Norvovex.Components.Playing.Lan
{
    /// <summary>
    /// The settings of one language's LAN output: which media it offers to the listeners' devices.
    /// </summary>
    public class LanOutputControl : UserControl
    {
        private readonly PropertyCollection properties;

        private CheckBox ChkText;
        private CheckBox ChkAudio;
        private CheckBox ChkVideo;
        private CheckBox ChkAudioCapture;
        private CheckBox ChkVideoCapture;

        public LanOutputControl(PropertyCollection properties)
        {
            if (properties == null)
            {
                throw new ArgumentNullException("properties");
            }

            this.properties = properties;

            InitializeComponent();

            Bind(ChkText, LanOutput.TagEnableText);
            Bind(ChkAudio, LanOutput.TagEnableAudio);
            Bind(ChkVideo, LanOutput.TagEnableVideo);
            Bind(ChkAudioCapture, LanOutput.TagEnableAudioCapture);
            Bind(ChkVideoCapture, LanOutput.TagEnableVideoCapture);
        }

        private void InitializeComponent()
        {
            ChkText = new CheckBox();
            ChkAudio = new CheckBox();
            ChkVideo = new CheckBox();
            ChkAudioCapture = new CheckBox();
            ChkVideoCapture = new CheckBox();

            SuspendLayout();

            ChkText.AutoSize = true;
            ChkText.Location = new Point(6, 6);
            ChkText.Text = "Text";

            ChkAudio.AutoSize = true;
            ChkAudio.Location = new Point(6, 29);
            ChkAudio.Text = "Audio";

            ChkVideo.AutoSize = true;
            ChkVideo.Location = new Point(6, 52);
            ChkVideo.Text = "Video";

            ChkAudioCapture.AutoSize = true;
            ChkAudioCapture.Location = new Point(160, 6);
            ChkAudioCapture.Text = "Audio capture";

            ChkVideoCapture.AutoSize = true;
            ChkVideoCapture.Location = new Point(160, 29);
            ChkVideoCapture.Text = "Video capture";

            Controls.Add(ChkText);
            Controls.Add(ChkAudio);
            Controls.Add(ChkVideo);
            Controls.Add(ChkAudioCapture);
            Controls.Add(ChkVideoCapture);
            Size = new Size(400, 76);

            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// The box shows the stored switch and writes it back when checked or cleared.
        /// </summary>
        private void Bind(CheckBox box, string key)
        {
            box.Checked = properties.GetBoolean(key);
            box.CheckedChanged += (s, e) => properties.SetBoolean(key, box.Checked);
        }
    }
}

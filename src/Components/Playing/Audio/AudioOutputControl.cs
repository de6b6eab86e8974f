using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CSCore.CoreAudioAPI;
using Norvovex.Media.Audio;
using Norvovex.Properties;

namespace Norvovex.Components.Playing.Audio
{
    /// <summary>
    /// The settings of one language's audio output: the device it plays on and the device it
    /// streams from, each stored by its endpoint id; None leaves the output without that device.
    /// </summary>
    public class AudioOutputControl : UserControl
    {
        private readonly PropertyCollection properties;

        private Label LblOutput;
        private ComboBox CbxOutput;
        private Label LblInput;
        private ComboBox CbxInput;

        public AudioOutputControl(PropertyCollection properties)
        {
            if (properties == null)
            {
                throw new ArgumentNullException("properties");
            }

            this.properties = properties;

            InitializeComponent();

            FillDevices(CbxOutput, AudioManager.Instance.RenderDevices, properties.GetString(AudioOutput.TagoutputDevice));
            FillDevices(CbxInput, AudioManager.Instance.CaptureDevices, properties.GetString(AudioOutput.TagInputDevice));
            CbxOutput.SelectedIndexChanged += CbxOutput_SelectedIndexChanged;
            CbxInput.SelectedIndexChanged += CbxInput_SelectedIndexChanged;
        }

        private void InitializeComponent()
        {
            LblOutput = new Label();
            CbxOutput = new ComboBox();
            LblInput = new Label();
            CbxInput = new ComboBox();

            SuspendLayout();

            LblOutput.AutoSize = true;
            LblOutput.Location = new Point(6, 9);
            LblOutput.Text = "Output device";

            CbxOutput.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            CbxOutput.DropDownStyle = ComboBoxStyle.DropDownList;
            CbxOutput.Location = new Point(110, 6);
            CbxOutput.Size = new Size(280, 21);

            LblInput.AutoSize = true;
            LblInput.Location = new Point(6, 36);
            LblInput.Text = "Capture device";

            CbxInput.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            CbxInput.DropDownStyle = ComboBoxStyle.DropDownList;
            CbxInput.Location = new Point(110, 33);
            CbxInput.Size = new Size(280, 21);

            Controls.Add(LblOutput);
            Controls.Add(CbxOutput);
            Controls.Add(LblInput);
            Controls.Add(CbxInput);
            Size = new Size(400, 62);

            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Lists None and the devices, and selects the stored one; a stored device that is not
        /// active now is listed by its id, so saving keeps it.
        /// </summary>
        private static void FillDevices(ComboBox box, IEnumerable<MMDevice> devices, string id)
        {
            box.Items.Add(new DeviceItem(string.Empty, Resources.None_Text));
            foreach (MMDevice device in devices)
            {
                box.Items.Add(new DeviceItem(device.DeviceID, device.FriendlyName));
            }

            DeviceItem selected = box.Items.Cast<DeviceItem>().FirstOrDefault(i => i.Id == id);
            if (selected == null)
            {
                selected = new DeviceItem(id, id);
                box.Items.Add(selected);
            }
            box.SelectedItem = selected;
        }

        #region Routing

        private void CbxOutput_SelectedIndexChanged(object s, EventArgs e)
        {
            properties.SetString(AudioOutput.TagoutputDevice, ((DeviceItem)CbxOutput.SelectedItem).Id);
        }

        private void CbxInput_SelectedIndexChanged(object s, EventArgs e)
        {
            properties.SetString(AudioOutput.TagInputDevice, ((DeviceItem)CbxInput.SelectedItem).Id);
        }

        #endregion

        /// <summary>
        /// A device in a list: shown by its name, stored by its id.
        /// </summary>
        internal sealed class DeviceItem
        {
            public DeviceItem(string id, string name)
            {
                Id = id;
                Name = name;
            }

            public string Id { get; private set; }

            public string Name { get; private set; }

            public override string ToString()
            {
                return Name;
            }
        }
    }
}

using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CSCore.CoreAudioAPI;

namespace Norvovex.Components.Devices.Local
{
	/// <summary>
	/// The settings dialog of a local audio input: its capture device, the format it records in
	/// and its equalizer, written to the properties only on OK.
	/// </summary>
	public class AudioLocInputEditor : Form
	{
		static readonly int[] SampleRates = { 8000, 11025, 16000, 22050, 32000, 44100, 48000 };
		static readonly int[] Bits = { 8, 16, 24 };
		static readonly int[] Channels = { 1, 2 };
		static readonly string[] Bands = { "31", "62", "125", "250", "500", "1k", "2k", "4k", "8k", "16k" };

		/// <summary>
		/// The first entry of the device list: no device stored, the input takes the first active
		/// one.
		/// </summary>
		const string DefaultDevice = "Default device";

		readonly PropertyCollection properties;

		Label LblDevice;
		ComboBox CbxDevice;
		Label LblSampleRate;
		ComboBox CbxSampleRate;
		Label LblBits;
		ComboBox CbxBits;
		Label LblChannels;
		ComboBox CbxChannels;
		GroupBox GbxEqualizer;
		CheckBox ChkEqualizer;
		TrackBar[] TrbGains;
		Label[] LblBands;
		Button BtnOk;
		Button BtnCancel;

		public AudioLocInputEditor(PropertyCollection properties)
		{
			if (properties == null)
				throw new ArgumentNullException("properties");

			this.properties = properties;

			InitializeComponent();

			var id = properties.GetString(AudioLocInputProxy.DEVICE);
			CbxDevice.Items.Add(DefaultDevice);
			foreach (MMDevice device in AudioDevice.ActiveInputs)
				CbxDevice.Items.Add(device);
			var selected = CbxDevice.Items.OfType<MMDevice>().FirstOrDefault(d => d.DeviceID == id);
			// A stored device that is not active now is listed by its id, so OK keeps it.
			if (selected == null && !string.IsNullOrEmpty(id))
				CbxDevice.Items.Add(id);
			CbxDevice.SelectedItem = (object)selected ?? (string.IsNullOrEmpty(id) ? DefaultDevice : id);

			SelectValue(CbxSampleRate, SampleRates, properties.GetInt32(AudioLocInputProxy.SAMPLE_RATE));
			SelectValue(CbxBits, Bits, properties.GetInt32(AudioLocInputProxy.BITS));
			SelectValue(CbxChannels, Channels, properties.GetInt32(AudioLocInputProxy.CHANNELS));

			ChkEqualizer.Checked = properties.GetBoolean(AudioLocInputProxy.EQ_ENABLED);
			for (int n = 0; n < TrbGains.Length; n++)
			{
				var gain = (int)Math.Round(properties.GetSingle("eqGain" + n));
				TrbGains[n].Value = Math.Max(TrbGains[n].Minimum, Math.Min(TrbGains[n].Maximum, gain));
			}
		}

		void InitializeComponent()
		{
			LblDevice = new Label();
			CbxDevice = new ComboBox();
			LblSampleRate = new Label();
			CbxSampleRate = new ComboBox();
			LblBits = new Label();
			CbxBits = new ComboBox();
			LblChannels = new Label();
			CbxChannels = new ComboBox();
			GbxEqualizer = new GroupBox();
			ChkEqualizer = new CheckBox();
			TrbGains = new TrackBar[Bands.Length];
			LblBands = new Label[Bands.Length];
			BtnOk = new Button();
			BtnCancel = new Button();

			SuspendLayout();
			GbxEqualizer.SuspendLayout();

			LblDevice.AutoSize = true;
			LblDevice.Location = new Point(12, 15);
			LblDevice.Text = "Device";

			CbxDevice.DropDownStyle = ComboBoxStyle.DropDownList;
			CbxDevice.Location = new Point(110, 12);
			CbxDevice.Size = new Size(300, 21);

			LblSampleRate.AutoSize = true;
			LblSampleRate.Location = new Point(12, 44);
			LblSampleRate.Text = "Sample rate (Hz)";

			CbxSampleRate.DropDownStyle = ComboBoxStyle.DropDownList;
			CbxSampleRate.Location = new Point(110, 41);
			CbxSampleRate.Size = new Size(100, 21);

			LblBits.AutoSize = true;
			LblBits.Location = new Point(12, 73);
			LblBits.Text = "Bits";

			CbxBits.DropDownStyle = ComboBoxStyle.DropDownList;
			CbxBits.Location = new Point(110, 70);
			CbxBits.Size = new Size(100, 21);

			LblChannels.AutoSize = true;
			LblChannels.Location = new Point(12, 102);
			LblChannels.Text = "Channels";

			CbxChannels.DropDownStyle = ComboBoxStyle.DropDownList;
			CbxChannels.Location = new Point(110, 99);
			CbxChannels.Size = new Size(100, 21);

			ChkEqualizer.AutoSize = true;
			ChkEqualizer.Location = new Point(10, 20);
			ChkEqualizer.Text = "Enabled (gain in dB)";
			GbxEqualizer.Controls.Add(ChkEqualizer);

			for (int n = 0; n < Bands.Length; n++)
			{
				TrbGains[n] = new TrackBar
				{
					Orientation = Orientation.Vertical,
					Minimum = -12,
					Maximum = 12,
					TickFrequency = 6,
					Location = new Point(8 + 39 * n, 42),
					Size = new Size(39, 110)
				};
				LblBands[n] = new Label
				{
					Text = Bands[n],
					TextAlign = ContentAlignment.MiddleCenter,
					Location = new Point(8 + 39 * n, 154),
					Size = new Size(39, 15)
				};
				GbxEqualizer.Controls.Add(TrbGains[n]);
				GbxEqualizer.Controls.Add(LblBands[n]);
			}

			GbxEqualizer.Location = new Point(12, 130);
			GbxEqualizer.Size = new Size(406, 178);
			GbxEqualizer.Text = "Equalizer";

			BtnOk.Location = new Point(262, 320);
			BtnOk.Size = new Size(75, 23);
			BtnOk.Text = "OK";
			BtnOk.Click += BtnOk_Click;

			BtnCancel.DialogResult = DialogResult.Cancel;
			BtnCancel.Location = new Point(343, 320);
			BtnCancel.Size = new Size(75, 23);
			BtnCancel.Text = "Cancel";

			AcceptButton = BtnOk;
			CancelButton = BtnCancel;
			ClientSize = new Size(430, 355);
			Controls.Add(LblDevice);
			Controls.Add(CbxDevice);
			Controls.Add(LblSampleRate);
			Controls.Add(CbxSampleRate);
			Controls.Add(LblBits);
			Controls.Add(CbxBits);
			Controls.Add(LblChannels);
			Controls.Add(CbxChannels);
			Controls.Add(GbxEqualizer);
			Controls.Add(BtnOk);
			Controls.Add(BtnCancel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Audio input";

			GbxEqualizer.ResumeLayout(false);
			GbxEqualizer.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		/// <summary>
		/// Lists the values and selects the stored one, adding it when it is not among them.
		/// </summary>
		static void SelectValue(ComboBox box, int[] values, int value)
		{
			foreach (int v in values)
				box.Items.Add(v);
			if (!values.Contains(value))
				box.Items.Add(value);
			box.SelectedItem = value;
		}

		#region Routing

		void BtnOk_Click(object s, EventArgs e)
		{
			var device = CbxDevice.SelectedItem as MMDevice;
			var id = device != null ? device.DeviceID : CbxDevice.SelectedItem as string;
			properties.SetString(AudioLocInputProxy.DEVICE, id == DefaultDevice ? string.Empty : id);
			properties.SetInt32(AudioLocInputProxy.SAMPLE_RATE, (int)CbxSampleRate.SelectedItem);
			properties.SetInt32(AudioLocInputProxy.BITS, (int)CbxBits.SelectedItem);
			properties.SetInt32(AudioLocInputProxy.CHANNELS, (int)CbxChannels.SelectedItem);
			properties.SetBoolean(AudioLocInputProxy.EQ_ENABLED, ChkEqualizer.Checked);
			for (int n = 0; n < TrbGains.Length; n++)
				properties.SetSingle("eqGain" + n, TrbGains[n].Value);
			DialogResult = DialogResult.OK;
			Close();
		}

		#endregion
	}
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace Norvovex.Components.Devices.Remote
{
	/// <summary>
	/// The settings dialog of a remote input: the server it checks in at (host:port) and the id
	/// and key it checks in with, written to the properties only on OK.
	/// </summary>
	public class RemInputEditor : Form
	{
		readonly PropertyCollection properties;

		Label LblServer;
		TextBox TxtServer;
		Label LblInputId;
		TextBox TxtInputId;
		Label LblInputKey;
		TextBox TxtInputKey;
		Button BtnOk;
		Button BtnCancel;

		public RemInputEditor(PropertyCollection properties)
		{
			if (properties == null)
				throw new ArgumentNullException("properties");

			this.properties = properties;

			InitializeComponent();

			TxtServer.Text = properties.GetString(RemInputProxy.SERVER);
			TxtInputId.Text = properties.GetString(RemInputProxy.INPUT_ID);
			TxtInputKey.Text = properties.GetString(RemInputProxy.INPUT_KEY);
		}

		void InitializeComponent()
		{
			LblServer = new Label();
			TxtServer = new TextBox();
			LblInputId = new Label();
			TxtInputId = new TextBox();
			LblInputKey = new Label();
			TxtInputKey = new TextBox();
			BtnOk = new Button();
			BtnCancel = new Button();

			SuspendLayout();

			LblServer.AutoSize = true;
			LblServer.Location = new Point(12, 15);
			LblServer.Text = "Server (host:port)";

			TxtServer.Location = new Point(130, 12);
			TxtServer.Size = new Size(200, 20);

			LblInputId.AutoSize = true;
			LblInputId.Location = new Point(12, 44);
			LblInputId.Text = "Input id";

			TxtInputId.Location = new Point(130, 41);
			TxtInputId.Size = new Size(200, 20);

			LblInputKey.AutoSize = true;
			LblInputKey.Location = new Point(12, 73);
			LblInputKey.Text = "Input key";

			TxtInputKey.Location = new Point(130, 70);
			TxtInputKey.Size = new Size(200, 20);

			BtnOk.Location = new Point(174, 106);
			BtnOk.Size = new Size(75, 23);
			BtnOk.Text = "OK";
			BtnOk.Click += BtnOk_Click;

			BtnCancel.DialogResult = DialogResult.Cancel;
			BtnCancel.Location = new Point(255, 106);
			BtnCancel.Size = new Size(75, 23);
			BtnCancel.Text = "Cancel";

			AcceptButton = BtnOk;
			CancelButton = BtnCancel;
			ClientSize = new Size(342, 141);
			Controls.Add(LblServer);
			Controls.Add(TxtServer);
			Controls.Add(LblInputId);
			Controls.Add(TxtInputId);
			Controls.Add(LblInputKey);
			Controls.Add(TxtInputKey);
			Controls.Add(BtnOk);
			Controls.Add(BtnCancel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Remote input";

			ResumeLayout(false);
			PerformLayout();
		}

		#region Routing

		void BtnOk_Click(object s, EventArgs e)
		{
			properties.SetString(RemInputProxy.SERVER, TxtServer.Text.Trim());
			properties.SetString(RemInputProxy.INPUT_ID, TxtInputId.Text.Trim());
			properties.SetString(RemInputProxy.INPUT_KEY, TxtInputKey.Text.Trim());
			DialogResult = DialogResult.OK;
			Close();
		}

		#endregion
	}
}

/*
 * Edits one Style in a modal dialog: the constructor copies the style into the controls, and the
 * font and color buttons keep new picks in the form's own fields. Accept writes the text boxes and
 * picks back into the style, then runs its validator. An error message keeps the dialog open,
 * while a warning is shown but still closes it with OK.
 */
using System;
using System.Windows.Forms;
using Drawing = System.Drawing;

namespace Norvovex.View
{
	internal sealed partial class StyleEditor : Form
	{
		private readonly Style style;

		/// <summary>
		/// Pending color and font, which reach the style only through UpdateStyle.
		/// </summary>
		private Drawing.Color color;
		private Drawing.Font font;

		internal StyleEditor(Style style)
			: base()
		{
			if (style == null)
				throw new ArgumentNullException("style");

			this.style = style;

			// The controls must exist before BindStyle fills them.
			this.InitializeComponent();
			this.BindStyle();
		}

		private void BindStyle()
		{
			this.TbxId.Text = this.style.Id;
			this.TbxDescription.Text = this.style.Description;
			this.SetFont(this.style.Font);
			this.SetColor(this.style.Color);
		}

		private bool ValidateStyle()
		{
			this.style.Validator.Validate();

			if (this.style.Validator.Result == ValidationResult.Error)
			{
				UserMessage.ShowError(this.GetType().Name, this.style.Validator.Message);
				return false;
			}

			if (this.style.Validator.Result == ValidationResult.Warning)
				UserMessage.ShowWarning(this.GetType().Name, this.style.Validator.Message);

			return true;
		}

		private void UpdateStyle()
		{
			this.style.Id = this.TbxId.Text;
			this.style.Description = this.TbxDescription.Text;
			this.style.Color = this.color;
			this.style.Font = this.font;
		}

		private void SetFont(Drawing.Font font)
		{
			this.font = font;
			this.TbxFont.Text = string.Format("{0}; {1} px", font.Name, font.Size);
		}

		private void SetColor(Drawing.Color color)
		{
			this.color = color;
			// Each channel label shows one component alone, so a color of (200, 100, 50) paints
			// red as (200, 0, 0), green as (0, 100, 0), blue as (0, 0, 50), and the sum label as
			// the full color.
			this.LblRed.BackColor = Drawing.Color.FromArgb(color.R, 0, 0);
			this.LblGreen.BackColor = Drawing.Color.FromArgb(0, color.G, 0);
			this.LblBlue.BackColor = Drawing.Color.FromArgb(0, 0, color.B);
			this.LblSum.BackColor = color;
		}

		private void BtnChangeFont_Click(object s, EventArgs e)
		{
			using (FontDialog dlg = new FontDialog
			{
				AllowSimulations = false,
				ShowApply = false,
				ShowColor = false,
				ShowEffects = false,
				Font = this.style.Font
			})
			{
				if (dlg.ShowDialog(this) != DialogResult.OK)
					return;

				this.SetFont(dlg.Font);
			}
		}

		private void BtnChangeColor_Click(object s, EventArgs e)
		{
			using (ColorDialog dlg = new ColorDialog
			{
				SolidColorOnly = false,
				Color = this.style.Color
			})
			{
				if (dlg.ShowDialog(this) != DialogResult.OK)
					return;

				this.SetColor(dlg.Color);
			}
		}

		private void BtnAccept_Click(object s, EventArgs e)
		{
			// The style is written before validation because the validator checks the style's own
			// values, so it sees the edited ones.
			this.UpdateStyle();

			if (!this.ValidateStyle())
				return;

			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void BtnClose_Click(object s, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
	}
}

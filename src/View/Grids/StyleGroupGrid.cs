using System;
using System.Drawing;
using System.Windows.Forms;

namespace Norvovex.View.Grids
{
	/// <summary>
	/// Tabel voor de styles van het verhaal.
	/// </summary>
	internal class StyleGroupGrid : GroupGrid<Style>
	{
		/// <summary>
		/// Maakt nieuwe instantie van StyleGroupGrid.
		/// </summary>
		public StyleGroupGrid()
		{
			this.InitializeComponent();
		}


		/// <summary>
		/// Stelt de stijlen in van het project.
		/// </summary>
		protected override void SetGroup()
		{
			this.Group = this.Project.Styles;
		}

		/// <summary>
		/// Haalt de stijlen weg.
		/// </summary>
		protected override void ClearGroup()
		{
			this.Group = null;
		}


		/// <summary>
		/// De layout van de grid.
		/// </summary>
		private void InitializeComponent()
		{
			// Header element instellen.
			this.BtnHeader.Image = Properties.Resources.Style;
			this.BtnHeader.Text = Properties.Resources.StyleGrid_Header;

			// Kolommen tabel wijzigen.
			DataGridViewTextBoxColumn textId = new DataGridViewTextBoxColumn
			{
				AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
				DataPropertyName = "Id",
				HeaderText = Properties.Resources.StyleGrid_Id,
				Name = "TbxId",
				ReadOnly = false,
				ValueType = typeof(string),
				Width = 160
			};
			this.GrdData.Columns.Add(textId);

			DataGridViewTextBoxColumn textFont = new DataGridViewTextBoxColumn
			{
				AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
				DataPropertyName = "Font",
				FillWeight = 50f,
				HeaderText = Properties.Resources.StyleGrid_Font,
				Name = "TbxFont",
				ReadOnly = true,
				ValueType = typeof(Font)
			};
			this.GrdData.Columns.Add(textFont);

			DataGridViewTextBoxColumn textColor = new DataGridViewTextBoxColumn
			{
				AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
				DataPropertyName = "Color",
				FillWeight = 50f,
				HeaderText = Properties.Resources.StyleGrid_Color,
				Name = "TbxColor",
				ReadOnly = true,
				ValueType = typeof(Color)
			};
			this.GrdData.Columns.Add(textColor);
		}


		/// <summary>
		/// Converteer lettertype naar een string.
		/// </summary>
		/// <param name="value">Te converteren lettertype.</param>
		/// <returns>De instelling van het lettertype als tekst.</returns>
		private static string FormatFont(object value)
		{
			Font font = (Font)value;
			// For a 12-point Arial font this yields "Arial;12 px".
			return $"{font.Name};{font.Size} px";
		}


		/// <summary>
		/// Stelt de props in die tijdens het formatteren worden uitgelezen.
		/// </summary>
		/// <param name="s">Instantie die het event doet afvuren.</param>
		/// <param name="e">Event data van het event.</param>
		protected override void GrdData_CellFormatting(object s, DataGridViewCellFormattingEventArgs e)
		{
			// Hier is ook object gelijkheid.
			if (this.Group is null)
			{
				return; // Geen data
			}
			if (this.Group.Count < 1)
			{
				return; // Geen data.
			}
			if (e.RowIndex > this.Group.Count - 1)
			{
				return; // Individueel object niet gevonden.
			}
			// Rows outside the visible area are skipped, so their colour cells get their back
			// colour only once scrolled into view.
			if (!this.GrdData.Rows[e.RowIndex].Displayed)
			{
				return; // Geen highlighting wanneer row niet zichtbaar is.
			}

			// Format cell.
			switch (this.GrdData.Columns[e.ColumnIndex].DataPropertyName)
			{
				case "Color":
					// Speciaal paint cell case. Sluit alle andere formats uit.
					this.GrdData[e.ColumnIndex, e.RowIndex].Style.BackColor = (Color)e.Value;
					this.GrdData[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = (Color)e.Value;
					// The text is emptied so only the swatch shows; FormattingApplied stops the
					// grid from converting the Color value itself.
					e.Value = string.Empty;
					e.FormattingApplied = true;
					break;
				case "Font":
					// Code voor het verwerken van het lettertype.
					e.Value = FormatFont(e.Value);
					e.FormattingApplied = true;
					break;
			}
		}
	}
}

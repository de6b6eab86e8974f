using System;
using System.Windows.Forms;

namespace Norvovex.View.Grids
{
	/// <summary>
	/// Tabel voor de personages van het verhaal.
	/// </summary>
	internal class SpeakerGroupGrid : GroupGrid<Speaker>
	{
		/// <summary>
		/// Lijst van alle mogelijke stijlen voor een personage.
		/// </summary>
		private Group<Style> styles;


		/// <summary>
		/// Maakt nieuwe instantie van SpeakerGroupGrid.
		/// </summary>
		public SpeakerGroupGrid()
		{
			this.InitializeComponent();
		}


		/// <summary>
		/// Stelt de personages in van het project.
		/// </summary>
		protected override void SetGroup()
		{
			// Styles are linked before the speakers are assigned, so the combo column already
			// holds its options when rows first format.
			this.LinkStyles(this.Project.Styles);
			this.Group = this.Project.Speakers;
		}

		/// <summary>
		/// Haalt de personages weg.
		/// </summary>
		protected override void ClearGroup()
		{
			// Unsubscribing before the group is dropped stops style events from editing the combo
			// column of a grid that no longer shows speakers.
			this.UnlinkStyles();
			this.Group = null;
		}


		/// <summary>
		/// De layout van de grid.
		/// </summary>
		private void InitializeComponent()
		{
			// Header element instellen.
			this.BtnHeader.Image = Properties.Resources.Speaker;
			this.BtnHeader.Text = Properties.Resources.SpeakerGrid_Header;

			// Kolommen tabel wijzigen.
			DataGridViewTextBoxColumn textId = new DataGridViewTextBoxColumn
			{
				AutoSizeMode = DataGridViewAutoSizeColumnMode.None,
				DataPropertyName = "Id",
				HeaderText = Properties.Resources.SpeakerGrid_Id,
				Name = "TbxId",
				ReadOnly = false,
				ValueType = typeof(string),
				Width = 160
			};
			this.GrdData.Columns.Add(textId);

			DataGridViewComboBoxColumn comboMainStyle = new DataGridViewComboBoxColumn
			{
				AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
				DataPropertyName = "MainStyle",
				DisplayMember = "Id",
				FillWeight = 50f,
				FlatStyle = FlatStyle.Popup,
				HeaderText = Properties.Resources.SpeakerGrid_Style,
				MaxDropDownItems = 64,
				Name = "CbxMainStyle",
				ValueType = typeof(Style),
				ValueMember = "Id"
			};
			this.GrdData.Columns.Add(comboMainStyle);
		}


		/// <summary>
		/// Linkt de allowed styles aan de grid
		/// </summary>
		/// <param name="styles">All allowed styles.</param>
		private void LinkStyles(Group<Style> styles)
		{
			if (styles is null)
			{
				throw new NullReferenceException();
			}

			// The group is kept so UnlinkStyles can detach from the same instance it subscribed
			// to.
			this.styles = styles;
			styles.ItemAdded += this.StylesItemAdded;
			styles.ItemStateChanged += this.StylesItemStateChanged;
			styles.ItemRemoved += this.StylesItemRemoved;

			// Opties van combobox vullen.
			if (!(this.GrdData.Columns["CbxMainStyle"] is DataGridViewComboBoxColumn stylesMenu))
			{
				throw new NullReferenceException();
			}

			// Clearing first keeps a second link from appending duplicate options.
			stylesMenu.Items.Clear();
			foreach (Style style in styles)
			{
				stylesMenu.Items.Add(style);
			}
		}

		/// <summary>
		/// Unlinkt de allowed styles aan de grid
		/// </summary>
		private void UnlinkStyles()
		{
			// With nothing linked there are no handlers to remove, so an unlink without a link is
			// a no-op.
			if (this.styles is null)
			{
				return;
			}

			this.styles.ItemAdded -= this.StylesItemAdded;
			this.styles.ItemStateChanged -= this.StylesItemStateChanged;
			this.styles.ItemRemoved -= this.StylesItemRemoved;

			if (!(this.GrdData.Columns["CbxMainStyle"] is DataGridViewComboBoxColumn stylesMenu))
			{
				throw new NullReferenceException();
			}

			stylesMenu.Items.Clear();
			this.styles = null;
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

			// Format cell.
			Speaker value = this.Group[e.RowIndex];
			if (this.GrdData.Columns[e.ColumnIndex].DataPropertyName == "MainStyle")
			{
				// The cell shows the style Id, matching the column's ValueMember, so the drop-down
				// can select the matching item.
				e.Value = value.MainStyle.Id;
			}
		}

		/// <summary>
		/// Vuurt het event af waarmee het object gewijzigd kan worden.
		/// </summary>
		/// <param name="s">Instantie die het event doet afvuren.</param>
		/// <param name="e">Event data van het event.</param>
		protected override void GrdData_CellValuePushed(object s, DataGridViewCellValueEventArgs e)
		{
			Speaker obj = this.Group[e.RowIndex];
			string prop = this.GrdData.Columns[e.ColumnIndex].DataPropertyName;
			object value;

			if (prop == "MainStyle")
			{
				// The cell hands back an Id string, which is turned into the Style object before
				// the update is raised; it goes through OnItemUpdating rather than the base
				// handler.
				value = this.styles.Find(e.Value as string);
			}
			else
			{
				base.GrdData_CellValuePushed(s, e);
				return;
			}

			this.OnItemUpdating(obj, prop, value);
		}


		/// <summary>
		/// Vult de referenties van de linked container.
		/// </summary>
		/// <param name="s">Instantie die het event doet afvuren.</param>
		/// <param name="e">Event data van het event.</param>
		private void StylesItemAdded(object s, StateEventArgs e)
		{
			if (!(this.GrdData.Columns["CbxMainStyle"] is DataGridViewComboBoxColumn comboStyle))
			{
				throw new InvalidOperationException();
			}

			// Combo items mirror the styles group by index; an index at or past the end appends
			// instead of inserting.
			if (e.Index < comboStyle.Items.Count)
			{
				comboStyle.Items.Insert(e.Index, e.Item);
			}
			else
			{
				comboStyle.Items.Add(e.Item);
			}
		}

		/// <summary>
		/// Vult de referenties van de linked container.
		/// </summary>
		/// <param name="s">Instantie die het event doet afvuren.</param>
		/// <param name="e">Event data van het event.</param>
		private void StylesItemStateChanged(object s, StateEventArgs e)
		{
			if (!(this.GrdData.Columns["CbxMainStyle"] is DataGridViewComboBoxColumn comboStyle))
			{
				throw new InvalidOperationException();
			}

			// Replacing the item at the same index keeps the combo order aligned with the styles
			// group.
			comboStyle.Items[e.Index] = e.Item;
		}

		/// <summary>
		/// Vult de referenties van de linked container.
		/// </summary>
		/// <param name="s">Instantie die het event doet afvuren.</param>
		/// <param name="e">Event data van het event.</param>
		private void StylesItemRemoved(object s, StateEventArgs e)
		{
			if (!(this.GrdData.Columns["CbxMainStyle"] is DataGridViewComboBoxColumn comboStyle))
			{
				throw new InvalidOperationException();
			}

			// Removing by the group's index relies on the combo list staying in the same order as
			// the styles group.
			comboStyle.Items.RemoveAt(e.Index);
		}
	}
}

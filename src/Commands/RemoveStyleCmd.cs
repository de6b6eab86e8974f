/*
 * Removes a style from the project after reassigning the speakers that use it. Speakers using it
 * as main style and as side style go into separate lists, so undo restores exactly the property
 * that pointed at it. A speaker with the style in both roles is in both lists. If any speaker is
 * affected, the user picks another style by id, and cancelling aborts the command.
 */
using System.Linq;
using System.Collections.Generic;
using Norvovex.View;

namespace Norvovex.Commands
{
	internal class RemoveStyleCmd : GroupCmd<Style>
	{
		private readonly int index;
		private readonly List<Speaker> mainList;
		private Style replacement;
		private readonly List<Speaker> sideList;
		private readonly Group<Speaker> speakers;

		public override string Name
		{
			get
			{
				return Properties.Resources.CmdRemoveStyle_Name;
			}
		}

		public RemoveStyleCmd(object owner, int index)
			: base(owner, ProjectManager.Instance.Project.Styles)
		{
			this.index = index;
			mainList = new List<Speaker>();
			sideList = new List<Speaker>();
			speakers = ProjectManager.Instance.Project.Speakers;
		}

		public override bool DoWork()
		{
			if (index < 0 || index > Instance.Count - 1)
			{
				System.Windows.Forms.MessageBox.Show("Error: invalid index at RemoveStyleCmd.");
				return false;
			}

			this.Item = Instance[index];

			if (!FindReplacement())
				return false;

			RedoWork();
			return true;
		}

		public override void RedoWork()
		{
			Replace(true);
			RemoveItem(index);
		}

		public override void UndoWork()
		{
			AddItem(index);
			Replace(false);
		}

		private bool FindReplacement()
		{
			IEnumerable<Speaker> query = from s in speakers where s.MainStyle.Equals(Item) select s;
			mainList.AddRange(query);

			query = from s in speakers where s.SideStyle.Equals(Item) select s;
			sideList.AddRange(query);

			// The dialog is skipped, leaving replacement null, only when both lists are empty.
			if (mainList.Count + sideList.Count == 0)
				return true;

			var list = from p in Instance
					   where !p.Equals(Item)
					   select p.Id;

			var form = new ListForm(list)
			{
				Info = Properties.Resources.CmdRemoveStyle_FormInfo,
				Text = Properties.Resources.CmdRemoveStyle_FormText
			};

			if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK)
				return false;

			replacement = Instance.Find(form.SelectedValue);

			return true;
		}

		/// <summary>
		/// Redo sets both properties to the replacement before the style is removed; undo first
		/// re-adds the style, then points the properties back at it.
		/// </summary>
		private void Replace(bool doAction)
		{
			if (doAction)
			{
				foreach (Speaker speaker in mainList)
					speaker.MainStyle = replacement;
				foreach (Speaker speaker in sideList)
					speaker.SideStyle = replacement;
			}
			else
			{
				foreach (Speaker speaker in mainList)
					speaker.MainStyle = Item;
				foreach (Speaker speaker in sideList)
					speaker.SideStyle = Item;
			}
		}
	}
}

/*
 * Removes a region from the project. Text cues that use it are collected first, and if there are
 * any, the user picks another region from a list. Redo points those cues at the pick before
 * removing the region, while undo adds the region back and restores their region. Cancelling the
 * list aborts the command.
 */
using System.Linq;
using Norvovex.View;
using System.Collections.Generic;

namespace Norvovex.Commands
{
	internal class RemoveRegionCmd : GroupCmd<Region>
	{
		private readonly List<TextCue> captions;
		private readonly int index;
		private Region replacement;
		private readonly Track track;

		public override string Name
		{
			get
			{
				return Properties.Resources.CmdRemoveRegion_Name;
			}
		}

		public RemoveRegionCmd(object owner, int index)
			: base(owner, ProjectManager.Instance.Project.Regions)
		{
			this.index = index;
			captions = new List<TextCue>();
			track = ProjectManager.Instance.Project.Track;
		}

		public override bool DoWork()
		{
			if (index < 0 || index > Instance.Count - 1)
			{
				System.Windows.Forms.MessageBox.Show("Error: invalid index at RemoveRegionCmd.");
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
			IEnumerable<TextCue> query = from c in track.Cast<Cue>().Where(c => c is TextCue).Cast<TextCue>()
										 where c.Region.Equals(Item)
										 select c;

			captions.AddRange(query);

			// With no affected cue no list is shown, and replacement stays null with no cue for
			// Replace to assign it to.
			if (captions.Count == 0)
				return true;

			// The list offers the ids of all other regions, and the chosen id is turned back into
			// a region with Find.
			var list = from p in Instance
					   where !p.Equals(Item)
					   select p.Id;

			using (var form = new ListForm(list)
			{
				Info = Properties.Resources.CmdRemoveRegion_FormInfo,
				Text = Properties.Resources.CmdRemoveRegion_FormText
			})
			{
				if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK)
					return false;

				replacement = Instance.Find(form.SelectedValue);
			}

			return true;
		}

		private void Replace(bool doAction)
		{
			if (doAction)
				foreach (TextCue caption in captions)
					caption.Region = replacement;

			else
				foreach (TextCue caption in captions)
					caption.Region = Item;
		}
	}
}

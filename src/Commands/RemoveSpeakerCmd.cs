/*
 * Removes a speaker from the project after redirecting every caption line it speaks. Matching
 * lines from all text cues are gathered, and if any exist, the user picks another speaker by id.
 * Redo assigns that speaker to the lines before removing the old one, and undo re-adds the speaker
 * and gives the lines back to it. Cancelling the pick aborts the command.
 */
using System.Linq;
using System.Collections.Generic;
using Norvovex.View;

namespace Norvovex.Commands
{
	internal class RemoveSpeakerCmd : GroupCmd<Speaker>
	{
		private readonly int index;
		private readonly List<Line> lines;
		private Speaker replacement;
		private readonly Track track;

		public override string Name
		{
			get
			{
				return Properties.Resources.CmdRemoveSpeaker_Name;
			}
		}

		public RemoveSpeakerCmd(object owner, int index) : base(owner, ProjectManager.Instance.Project.Speakers)
		{
			lines = new List<Line>();
			this.index = index;
			track = ProjectManager.Instance.Project.Track;
		}

		public override bool DoWork()
		{
			if (index < 0 || index > Instance.Count - 1)
			{
				System.Windows.Forms.MessageBox.Show("Error: invalid index at RemoveSpeakerCmd.");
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
			// get captions in project.
			var captions = from c in track.Cast<Cue>()
							.Where(c => c is TextCue).Cast<TextCue>()
						   select c;

			foreach (var caption in captions)
			{
				// check for Speaker
				IEnumerable<Line> query = from l in caption
										  where l.Speaker.Equals(Item)
										  select l;

				lines.AddRange(query);
			}

			// When no line uses the speaker, no form appears and the removal goes ahead with
			// replacement left null.
			if (lines.Count == 0)
				return true;

			var list = from p in Instance
					   where !p.Equals(Item)
					   select p.Id;

			var form = new ListForm(list)
			{
				Info = Properties.Resources.CmdRemoveSpeaker_FormInfo,
				Text = Properties.Resources.CmdRemoveSpeaker_FormText
			};

			if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK)
				return false;

			replacement = Instance.Find(form.SelectedValue);

			return true;
		}

		private void Replace(bool doAction)
		{
			if (doAction)
				foreach (Line line in lines)
					line.Speaker = replacement;

			else
				foreach (Line line in lines)
					line.Speaker = Item;
		}
	}
}

/*
 * Removes a language from the project together with every cue's content for it, keeping that
 * content so undo can put both back.
 */
using Norvovex.Utils;
using System.Collections.Generic;

namespace Norvovex.Commands
{
	internal class RemoveLanguageCmd : GroupCmd<Language>
	{
		private readonly int index;
		private readonly IList<Content> contents;
		private readonly Track track;

		public override string Name
		{
			get
			{
				return Properties.Resources.CmdRemoveLanguage_Name;
			}
		}

		public RemoveLanguageCmd(object owner, int index)
			: base(owner, ProjectManager.Instance.Project.Languages)
		{
			this.index = index;
			contents = new List<Content>();
			track = ProjectManager.Instance.Project.Track;
		}

		public override bool DoWork()
		{
			if (index < 0 || index > Instance.Count - 1)
			{
				System.Windows.Forms.MessageBox.Show("Error: invalid index at RemoveLanguageCmd.");
				return false;
			}

			this.Item = Instance[index];

			// Content is saved once, in track order, before anything is removed.
			SaveContent();

			RedoWork();
			return true;
		}

		public override void RedoWork()
		{
			RemoveContent();
			RemoveItem(index);
		}

		public override void UndoWork()
		{
			// The language is added back before its content, the reverse of RedoWork.
			AddItem(index);
			RestoreContent();
		}

		private void SaveContent()
		{
			foreach (var cue in track)
			{
				Content content = cue.GetContent(Item);
				contents.Add(content);
			}
		}

		private void RemoveContent()
		{
			foreach (var cue in track)
				cue.RemoveContent(Item);
		}

		private void RestoreContent()
		{
			// Content is matched to cues by position, so this relies on the track holding the same
			// cues in the same order as when SaveContent ran.
			for (int i = 0; i < contents.Count; i++)
			{
				Cue cue = track[i];
				Content content = contents[i];

				cue.AddContent(content);
			}
		}
	}
}

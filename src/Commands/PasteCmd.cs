/*
 * Inserts copies of the clipboard cues into the track right after a given position, with undo and
 * redo; an index of -1 puts them at the start.
 */
using System.Collections.Generic;

namespace Norvovex.Commands
{
	internal class PasteCmd : LoggableTrackCmd
	{
		private readonly Clipboard clipboard;
		private readonly int index;
		private readonly IList<Cue> items;

		public override string Name
		{
			get
			{
				return Properties.Resources.CmdPaste_Name;
			}
		}

		public PasteCmd(object owner, int index)
			: base(owner)
		{
			if(index < -1)
				throw new System.ArgumentOutOfRangeException("index");

			this.index = index;

			clipboard = ProjectManager.Instance.Clipboard;
			items = new List<Cue>();
		}

		public override bool DoWork()
		{
			items.Clear();

			// Cues are cloned here, so redo reinserts these same copies.
			foreach(var cue in clipboard.Content)
				items.Add(cue.Clone());

			RedoWork();
			return true;
		}

		public override void UndoWork()
		{
			// With index 2 and three items, the copies sit at 3 to 5 and are removed as 5, 4, 3.
			for (int i = index + items.Count; i > index; i--)
				Track.RemoveAt(i);
		}

		public override void RedoWork()
		{
			int j = index + 1;

			foreach (var item in items)
				Track.Insert(j++, item);
		}
	}
}

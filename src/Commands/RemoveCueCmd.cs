/*
 * Removes the cues at a set of track positions and puts them back on undo.
 */
using System.Collections.Generic;
using System.Linq;

namespace Norvovex.Commands
{
	internal class RemoveCueCmd : LoggableTrackCmd
	{
		private readonly List<int> indexes;
		private readonly List<Cue> cues;

		public override string Name
		{
			get
			{
				return Properties.Resources.CmdRemoveCue_Name;
			}
		}

		public RemoveCueCmd(object owner, List<int> indexes)
			: base(owner)
		{
			cues   = new List<Cue>();
			this.indexes = indexes;
			// The caller's list is sorted in place, so FindCues captures the cues in the same
			// ascending order before anything is removed.
			this.indexes.Sort();
		}

		public override bool DoWork()
		{
			FindCues();

			RedoWork();
			return true;
		}

		public override void UndoWork()
		{
			for (int i = 0; i < indexes.Count; i++)
			{
				int index = indexes[i];
				Cue cue = cues[i];

				Track.Insert(index, cue);
			}
		}

		public override void RedoWork()
		{
			// Removing from the highest index down keeps lower indexes valid, so 2 and 5 are
			// removed as 5 then 2. Undo inserts in ascending order, so each cue returns to its old
			// slot.
			for (int i = indexes.Count - 1; i >= 0; i--)
			{
				var index = indexes[i];
				Track.RemoveAt(index);
			}
		}

		private void FindCues()
		{
			var query = from index in indexes
						select Track[index];

			cues.AddRange(query);
		}
	}
}

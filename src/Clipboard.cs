/*
 * Holds cues copied out of the current project's track, chosen by their positions, and raises
 * ContentChanged each time the held list is emptied or refilled.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Norvovex
{
	public sealed class Clipboard
	{
		#region Fields

		private readonly ProjectManager manager;
		private readonly List<Cue> cues;
		#endregion

		#region Properties
		public bool IsEmpty { get { return cues.Count < 1; } }
		public int Count { get { return cues.Count; } }
		/// <summary>
		/// The internal list itself is returned, so edits made through it raise no ContentChanged.
		/// </summary>
		public IList<Cue> Content { get { return cues; } }
		#endregion

		#region Events
		public event EventHandler<EventArgs> ContentChanged;
		#endregion

		#region Consturction, Disposal

		internal Clipboard(ProjectManager manager)
		{
			if (manager == null) { throw new ArgumentNullException("manager"); }
			this.manager = manager;
			this.cues = new List<Cue>();
		}
		#endregion

		#region Methods

		public void Clear()
		{
			cues.Clear();
			OnContentChanged();
		}
		
		public void SetContent(IEnumerable<int> indexes)
		{
			// Clear fires ContentChanged first, so a refill notifies twice. Kept cues follow track
			// order, not the order of indexes: indexes {3, 0} give cue 0, then cue 3.
			Clear();
			var track = manager.Project.Track;
			var content = track.Where((cue) => indexes.Contains(track.IndexOf(cue)));
			cues.AddRange(content);
			OnContentChanged();
		}
		#endregion

		#region Events

		private void OnContentChanged()
		{
			if (ContentChanged == null) { return; }
			ContentChanged(this, EventArgs.Empty);
		}
		#endregion
	}
}

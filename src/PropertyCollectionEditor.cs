using System;
using Norvovex.Commands;
using System.Windows.Forms;

namespace Norvovex
{
	/// <summary>
	/// Edits a snapshot of the properties in a dialog and applies it through an undoable command
	/// only on OK.
	/// </summary>
	public abstract class PropertyCollectionEditor
	{
		private readonly CommandManager cmdmgr;
		private readonly PropertyCollection properties;
		private PropertyCollection state;
		
		protected PropertyCollectionEditor(PropertyCollection properties)
		{
			if (CommandManager.Instance == null) { throw new NullReferenceException(); }
			this.cmdmgr = CommandManager.Instance;
			
			if (properties == null) { throw new ArgumentNullException("properties"); }
			this.properties = properties;
		}
		
		public void ShowEditor()
		{
			// A new snapshot each time, so showing the editor again starts from the properties as
			// they are, not from an earlier edit.
			this.state = (PropertyCollection)properties.State;
			Form editor = this.OnShowEditor(this.state);
			if (editor.ShowDialog() != DialogResult.OK) { return; }
			// The command applies the edited snapshot, making the change undoable.
			UpdateCmd<Groupable> cmd = new UpdateCmd<Groupable>(this, this.properties, this.state);
			this.cmdmgr.Do(cmd);
		}

		protected abstract Form OnShowEditor(PropertyCollection properties);
	}
}

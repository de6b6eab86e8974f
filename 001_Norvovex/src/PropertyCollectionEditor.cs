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
		private readonly PropertyCollection state;
		
		protected PropertyCollectionEditor(PropertyCollection properties)
		{
			if (CommandManager.Instance == null) { throw new NullReferenceException(); }
			this.cmdmgr = CommandManager.Instance;
			
			if (properties == null) { throw new ArgumentNullException("properties"); }
			this.properties = properties;
			// The snapshot is taken once here, so showing the editor again starts from edits left
			// by a cancelled dialog.
			this.state = (PropertyCollection)properties.State;
		}
		
		public void ShowEditor()
		{
			Form editor = this.OnShowEditor(this.state);
			if (editor.ShowDialog() != DialogResult.OK) { return; }
			// The command applies the edited snapshot, making the change undoable.
			UpdateCmd<Groupable> cmd = new UpdateCmd<Groupable>(this, this.properties, this.state);
			this.cmdmgr.Do(cmd);
		}

		protected abstract Form OnShowEditor(PropertyCollection properties);
	}
}

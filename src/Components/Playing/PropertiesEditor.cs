using System;
using System.Windows.Forms;
using Norvovex.Commands;

namespace Norvovex.Components.Playing
{
    /// <summary>
    /// The embedded twin of <see cref="PropertyCollectionEditor"/>: a control edits a snapshot of
    /// the properties, and Save applies it through an undoable command.
    /// </summary>
    public abstract class PropertiesEditor
    {
        private readonly CommandManager cmdmgr;
        private readonly PropertyCollection properties;
        private PropertyCollection state;
        private Control control;

        protected PropertiesEditor(PropertyCollection properties)
        {
            if (properties == null)
                throw new ArgumentNullException("properties");

            this.cmdmgr = CommandManager.Instance;
            this.properties = properties;
        }

        /// <summary>
        /// The control over the snapshot; a new snapshot and control once the last one is disposed.
        /// </summary>
        public Control GetControl()
        {
            if (this.control == null || this.control.IsDisposed)
            {
                this.state = (PropertyCollection)this.properties.State;
                this.control = this.OnGetControl(this.state);
            }
            return this.control;
        }

        public void Save()
        {
            if (this.state == null)
                return;

            var cmd = new UpdateCmd<Groupable>(this, this.properties, this.state);
            this.cmdmgr.Do(cmd);
        }

        protected abstract Control OnGetControl(PropertyCollection properties);
    }
}

/*
 * Saves the project as an asynchronous command, in two forms. SaveProjectAsCmd always asks for a
 * file and passes its incrementVersion flag to the project manager's SaveProject. SaveProjectCmd
 * reuses the project's file name captured at construction, shows a dialog only when that name is
 * empty, and always passes false for the version flag. Both raise the saved notification only
 * after success, and neither counts as a modification.
 */
using Norvovex.Properties;

namespace Norvovex.Commands
{
    public sealed class SaveProjectAsCmd : AsyncCommand
    {
        #region Fields

        private readonly ProjectManager prjmgr;
        /// <summary>
        /// Set by the dialog in DoPreWork; DoWork relies on DoPreWork having run first.
        /// </summary>
        private string filename;
        private readonly bool incrementVersion;

        #endregion

        #region Properties

        public override bool Modify
        {
            get
            {
                return false;
            }
        }

        public override string Name
        {
            get
            {
                return Resources.CmdSaveProjectAs_Name;
            }
        }

        public override string Message
        {
            get
            {
                return Resources.ProjectManager_Save_Message;
            }
        }

        #endregion

        #region Constructors

        public SaveProjectAsCmd(object owner, bool incrementVersion) : base(owner)
        {
            this.incrementVersion = incrementVersion;
            this.prjmgr = ProjectManager.Instance;
        }

        #endregion

        #region Methods

        public override bool DoWork()
        {
            return this.prjmgr.SaveProject(this.filename, this.incrementVersion);
        }

        /// <summary>
        /// Returns false when the dialog is cancelled, so no file name is chosen.
        /// </summary>
        public override bool DoPreWork()
        {
            return this.SelectFile();
        }

        public override void DoPostWork()
        {
            // Only a successful save is announced.
            if (this.Succesful)
            {
                this.prjmgr.NotifyProjectSaved();
            }
        }

        private bool SelectFile()
        {
            using (var dialog = new System.Windows.Forms.SaveFileDialog())
            {
                dialog.Filter = Resources.Project_DialogFilter;
                dialog.Title = Resources.CmdSaveProjectAs_DialogTitle;
                // The dialog opens with no suggested name.
                dialog.FileName = string.Empty;

                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return false;
                }

                this.filename = dialog.FileName;
            }

            return true;
        }

        #endregion
    }

    public sealed class SaveProjectCmd : AsyncCommand
    {
        #region Fields

        private readonly ProjectManager prjmgr;
        /// <summary>
        /// Copied from the project manager at construction and never refreshed from it, so later
        /// changes to the manager's FileName do not reach this instance.
        /// </summary>
        private string filename;

        #endregion

        #region Properties

        public override string Message
        {
            get
            {
                return Resources.ProjectManager_Save_Message;
            }
        }

        public override bool Modify
        {
            get
            {
                return false;
            }
        }

        public override string Name
        {
            get
            {
                return Resources.CmdSaveProject_Name;
            }
        }

        #endregion

        #region Constructors

        public SaveProjectCmd(object owner) : base(owner)
        {
            this.prjmgr = ProjectManager.Instance;
            filename = prjmgr.FileName;
        }

        #endregion

        #region Methods

        public override bool DoWork()
        {
            // Passes false where SaveProjectAsCmd passes its incrementVersion flag.
            return this.prjmgr.SaveProject(filename, false);
        }

        public override bool DoPreWork()
        {
            return this.SelectFile();
        }

        public override void DoPostWork()
        {
            if (this.Succesful)
            {
                this.prjmgr.NotifyProjectSaved();
            }
        }

        /// <summary>
        /// Returns true at once when the file name is known; otherwise it asks with a save dialog
        /// and stores the choice, so later runs of this instance skip the dialog. Example: a new
        /// project with an empty FileName shows the dialog once, and after a path is chosen the
        /// next SelectFile returns true without a dialog.
        /// </summary>
        private bool SelectFile()
        {
            if (!string.IsNullOrEmpty(filename))
            {
                return true;
            }

            using (var dialog = new System.Windows.Forms.SaveFileDialog())
            {
                dialog.Filter = Resources.Project_DialogFilter;
                dialog.Title = Resources.CmdSaveProject_DialogTitle;

                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return false;
                }

                this.filename = dialog.FileName;
            }

            return true;
        }

        #endregion
    }
}

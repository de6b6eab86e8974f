/*
 * Opens a saved project as an asynchronous command, using either a file name given at construction
 * or one picked in an open dialog. DoPreWork disposes the current project and resolves the file.
 * DoWork asks the project manager to load it. DoPostWork raises the loaded notifications or, after
 * a failed load, replaces the project with an empty one.
 */
using Norvovex.Properties;

namespace Norvovex.Commands
{
    public sealed class LoadProjectCmd : AsyncCommand
    {
        #region Fields

        private readonly ProjectManager prjmgr;
        private readonly DisposeProjectCmd disposeCmd;
        private readonly CreateProjectCmd createCmd;

        private string filename;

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
                return Resources.CmdLoadProject_Name;
            }
        }

        public override string Message
        {
            get
            {
                return Resources.ProjectManager_Load_Message;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Passes an empty file name, which makes DoPreWork show the file dialog.
        /// </summary>
        public LoadProjectCmd(object owner) : this(owner, string.Empty)
        {
        }

        /// <summary>
        /// A non-empty fileName skips the dialog; null behaves like empty because DoPreWork tests
        /// with IsNullOrEmpty.
        /// </summary>
        public LoadProjectCmd(object owner, string fileName) : base(owner)
        {
            this.disposeCmd = new DisposeProjectCmd(owner, true);
            this.createCmd = new CreateProjectCmd(owner, true);

            this.filename = fileName;

            this.prjmgr = ProjectManager.Instance;
        }

        #endregion

        #region Methods

        public override bool DoWork()
        {
            return this.prjmgr.LoadProject(this.filename);
        }

        public override bool DoPreWork()
        {
            // The current project is disposed before the file is resolved, so even a cancelled
            // dialog leaves the old project closed and replaced by an empty one.
            if (!this.disposeCmd.DoWork())
            {
                return false;
            }

            if (string.IsNullOrEmpty(this.filename))
            {
                if (!this.SelectFile())
                {
                    // если пользователь отменил диалог, то это не считается 
                    // ошибкой и мы сразу же создаеи новый пустой проект
                    this.createCmd.DoWork();

                    return false;
                }
            }

            return true;
        }

        public override void DoPostWork()
        {
            // A failed read leaves no project: a new empty one takes its place.
            if (!this.Succesful)
            {
                this.createCmd.DoWork();
                return;
            }

            // The manager is notified before the view.
            this.prjmgr.NotifyProjectLoaded();
            this.prjmgr.NotifyViewProjectLoaded();
        }

        /// <summary>
        /// Uses the project file filter; the chosen path is stored only when the dialog returns OK.
        /// </summary>
        private bool SelectFile()
        {
            using (var dialog = new System.Windows.Forms.OpenFileDialog())
            {
                dialog.FileName = string.Empty;
                dialog.Filter = Resources.Project_DialogFilter;
                dialog.Multiselect = false;
                dialog.Title = Resources.CmdLoadProject_DialogTitle;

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

/*
 * Imports a file into a fresh project as an asynchronous command. DoPreWork disposes the current
 * project and asks for a file. DoWork hands the file name to the project manager's import.
 * DoPostWork either raises the loaded notifications or falls back to an empty project. Modify is
 * true, unlike the load command, which otherwise follows the same path.
 */
using Norvovex.Properties;

namespace Norvovex.Commands
{
    public sealed class ImportCmd : AsyncCommand
    {
        #region Fields

        private readonly ProjectManager prjmgr;
        private readonly DisposeProjectCmd disposeCmd;
        private readonly CreateProjectCmd createCmd;

        /// <summary>
        /// Empty until a file is chosen; once it is set, later runs of the same instance skip the
        /// dialog.
        /// </summary>
        private string filename;

        #endregion

        #region Properties

        public override bool Modify
        {
            get
            {
                return true;
            }
        }

        public override string Name
        {
            get
            {
                return Resources.CmdImport_Name;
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

        public ImportCmd(object owner) : base(owner)
        {
            this.disposeCmd = new DisposeProjectCmd(owner, true);
            this.createCmd = new CreateProjectCmd(owner, true);
            this.prjmgr = ProjectManager.Instance;
        }

        #endregion

        #region Methods

        public override bool DoWork()
        {
            return this.prjmgr.ImportProject(this.filename);
        }

        public override bool DoPreWork()
        {
            // Disposal comes first, so a cancelled save question stops the import with the old
            // project still open.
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

                    // Reports failure even though an empty project now exists.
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

            // Both the manager and the view are told about the loaded project, in that order.
            this.prjmgr.NotifyProjectLoaded();
            this.prjmgr.NotifyViewProjectLoaded();
        }

        /// <summary>
        /// Shows a single-selection open dialog using the import filter. It returns false on any
        /// result but OK and leaves filename unchanged in that case.
        /// </summary>
        private bool SelectFile()
        {
            using (var dialog = new System.Windows.Forms.OpenFileDialog())
            {
                dialog.FileName = string.Empty;
                dialog.Multiselect = false;
                dialog.Filter = Resources.CmdImport_DialogFilter;
                dialog.Title = Resources.CmdImport_DialogTitle;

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

/*
 * Replaces the current project with a new empty one. It first runs a cancellable dispose, which
 * may ask to save. Only when that dispose succeeds does it ask the project manager to create the
 * project.
 */
using Norvovex.Properties;
using Norvovex.View;
using System.Windows.Forms;

namespace Norvovex.Commands
{
    public sealed class CreateProjectCmd : Command
    {
        #region Fields

        private readonly ProjectManager prjmgr;
        private readonly DisposeProjectCmd disposeCmd;
        private readonly bool notifyView;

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
                return Resources.CmdCreateProject_Name;
            }
        }

        #endregion

        #region Constructors

        public CreateProjectCmd(object owner, bool notifyView = true) : base(owner)
        {
            // The dispose is cancellable, so the user may answer Cancel and keep the current
            // project.
            this.disposeCmd = new DisposeProjectCmd(owner, true);
            this.prjmgr = ProjectManager.Instance;
            this.notifyView = notifyView;
        }

        #endregion

        #region Methods

        public override bool DoWork()
        {
            // If disposal is refused or the save fails, no new project is created and false is
            // returned.
            if (!this.disposeCmd.DoWork())
            {
                return false;
            }

            this.prjmgr.CreateProject(this.notifyView);

            return true;
        }

        #endregion
    }
}

/*
 * Closes the current project, first asking about unsaved changes when the project manager reports
 * it as modified. The cancellable flag chooses between a yes/no/cancel question and a yes/no
 * question. A Yes answer runs the embedded save command through the command manager before
 * disposal.
 */
using System.Windows.Forms;
using Norvovex.Properties;
using Norvovex.View;

namespace Norvovex.Commands
{
    public sealed class DisposeProjectCmd : Command
    {
        #region Fields

        private readonly ProjectManager prjmgr;
        private readonly bool cancellable;
        private readonly SaveProjectCmd saveCmd;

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
                return Resources.CmdDisposeProject_Name;
            }
        }

        #endregion

        #region Constructors

        public DisposeProjectCmd(object owner, bool cancellable) : base(owner)
        {
            this.cancellable = cancellable;
            this.prjmgr = ProjectManager.Instance;

            // Built once here, so the save command reads the project's file name at this moment
            // rather than when the save runs.
            this.saveCmd = new SaveProjectCmd(owner);
        }

        #endregion

        #region Methods

        public override bool DoWork()
        {
            if (this.prjmgr.Modified)
            {
                var message = Resources.CmdDisposeProject_Message;

                // Overwritten by whichever question is shown below.
                var result = DialogResult.OK;

                if (this.cancellable)
                {
                    result = UserMessage.ShowYesNoCancelQuestion(message);

                    if (result == DialogResult.Cancel)
                    {
                        return false;
                    }
                }
                else
                {
                    // There is no Cancel choice here, so a No answer disposes the project without
                    // saving.
                    result = UserMessage.ShowYesNoQuestion(message);
                }

                if (result == DialogResult.Yes)
                {
                    // The save goes through the command manager; a save that fails or whose dialog
                    // is cancelled keeps the project open.
                    if (!CommandManager.Instance.Do(this.saveCmd))
                    {
                        return false;
                    }
                }
            }

            // Reached when the project is unmodified, when the answer is No, or when the save
            // succeeded.
            this.prjmgr.DisposeProject();

            return true;
        }

        #endregion
    }
}

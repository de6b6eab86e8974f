/*
 * Cuts track cues by copying the cues at the given indexes and then removing them, using two inner
 * commands built from the same index list. Only the removal is undone and redone, and the copy
 * happens once in DoWork.
 */
using System.Collections.Generic;

namespace Norvovex.Commands
{
    /// <summary>
    /// legt einen Auschneiden-Mechanismus fest
    /// </summary>
    internal class CutCmd : LoggableTrackCmd
    {
        private readonly CopyCmd copyCmd;
        private readonly RemoveCueCmd removeCmd;

        public override string Name
        {
            get { return Properties.Resources.CmdCut_Name; }
        }

        public CutCmd(object owner, List<int> indexes)
            : base(owner)
        {
            this.copyCmd = new CopyCmd(owner, indexes);
            this.removeCmd = new RemoveCueCmd(owner, indexes);
        }

        public override bool DoWork()
        {
            // && short-circuits, so if copying fails nothing is removed and the cut reports
            // failure.
            return copyCmd.DoWork() && removeCmd.DoWork();
        }

        public override void UndoWork()
        {
            removeCmd.UndoWork();
        }

        public override void RedoWork()
        {
            removeCmd.RedoWork();
        }
    }
}

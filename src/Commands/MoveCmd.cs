/*
 * Moves one track cue from one index to another by removing it and inserting it again. Redo moves
 * the cue from dragIdx to dropIdx, and undo moves it from dropIdx back to dragIdx.
 */
using Norvovex.Properties;

namespace Norvovex.Commands
{
    /// <summary>falls die Ziehbewegung einer Szene aus einem Skript
    /// als Kommando protokolliert werden soll, ist das hier festgelegt</summary>
    internal class MoveCmd : LoggableTrackCmd
    {
        private readonly int dragIdx;
        private readonly int dropIdx;

        public override string Name
        {
            get { return Resources.CmdMove_Name; }
        }

        public MoveCmd(object owner, int dragIdx, int dropIdx) : base(owner)
        {
            // Only negative indexes are rejected here. Indexes past the end are left to the
            // track's RemoveAt and Insert.
            if (dragIdx < 0)
            {
                throw new System.ArgumentOutOfRangeException("dragIdx");
            }
            if (dropIdx < 0)
            {
                throw new System.ArgumentOutOfRangeException("dropIdx");
            }
            this.dragIdx = dragIdx;
            this.dropIdx = dropIdx;
        }

        public override bool DoWork()
        {
            RedoWork();
            return true;
        }

        public override void UndoWork()
        {
            SwitchElement(dropIdx, dragIdx);
        }

        public override void RedoWork()
        {
            SwitchElement(dragIdx, dropIdx);
        }

        private void SwitchElement(int firstIdx, int lastIdx)
        {
            // The target index applies after the removal. For example, dragIdx 1 and dropIdx 3
            // turn [A,B,C,D,E] into [A,C,D,B,E], and undo then removes index 3 and inserts it at
            // 1.
            Cue cue = this.Track[firstIdx];
            this.Track.RemoveAt(firstIdx);
            this.Track.Insert(lastIdx, cue);
        }
    }
}

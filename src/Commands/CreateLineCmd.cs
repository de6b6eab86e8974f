/*
 * Undoable command that adds one line to a text cue. Undo and redo swap the cue's state through
 * ItemCommand.
 */
namespace Norvovex.Commands
{
    class CreateLineCmd : ItemCommand<Cue>
    {
        private readonly int index;

        public override string Name
        {
            get { return Properties.Resources.CmdCreateLine_Name; }
        }

        public CreateLineCmd(object owner, TextCue cue, int index)
            : base(owner, cue)
        {
            this.index = index;
        }

        public override bool DoWork()
        {
            // This works on State, which the base constructor took from the cue. RedoWork then
            // swaps it with the cue's current state, so a later undo swaps the earlier state back.
            TextCue cue = (TextCue)State;
            // A negative index, such as the -1 that MoveLineCmd passes for backward moves, selects
            // the CreateLine overload that takes no index.
            if (index > -1)
            {
                cue.CreateLine(index);
            }
            else
            {
                cue.CreateLine();
            }
            RedoWork();
            return true;
        }
    }
}

/*
 * Creates a cue of a given type and places it in the track, either at an index or at the end, in
 * an undoable way. A text cue starts with two empty lines. The same cue object is reused by undo
 * and redo.
 */
using Norvovex.Properties;
namespace Norvovex.Commands
{
    internal sealed class CreateCueCmd : LoggableTrackCmd
    {
        #region Fields (3)

        private readonly string type;
        private readonly int index;
        private Cue cue;

        #endregion Fields

        #region Properties (1)

        // ReSharper [InheritdocConsiderUsage]
        public override string Name
        {
            get { return Resources.CmdCreateCue_Name; }
        }

        #endregion Properties

        #region Constructors (1)

        public CreateCueCmd(object owner, string type, int index)
            : base(owner)
        {
            this.type = type;
            // Any index past the last cue becomes -1, which means append; with three cues, index 2
            // inserts before the last cue, while index 3 or 7 appends. A negative index is kept
            // and also appends.
            this.index = index <= (Track.Count - 1) ? index : -1;
        }

        #endregion Constructors

        #region Methods (3)

        // Public Methods (3)

        // ReSharper [InheritdocConsiderUsage]
        public override bool DoWork()
        {
            cue = Cue.Create(type);
            if (cue is TextCue)
                for (var i = 0; i < 2; i++)
                    ((TextCue)cue).CreateLine();
            // Placement goes through RedoWork, so the first run and every redo insert the same cue
            // the same way.
            RedoWork();
            return true;
        }

        public override void UndoWork()
        {
            // Removes the exact cue object that DoWork created.
            Track.Remove(cue);
        }

        public override void RedoWork()
        {
            if (index > -1)
            {
                Track.Insert(index, cue);
                return;
            }
            Track.Add(cue);
        }

        #endregion Methods
    }
}

/*
 * Copies the format of one line in a text cue onto each of its other lines. It runs one
 * UpdateCmd<Line> per target line, with the chosen line as the source. Each sub-command that
 * succeeds is stored so that UndoWork and RedoWork can replay the whole set in the order it was
 * applied. If any update fails, the updates already applied are undone and DoWork returns false.
 */
using System.Collections.Generic;
using Norvovex.Properties;
namespace Norvovex.Commands
{
    internal class ApplyFormatCmd : LoggableCommand
    {
        #region Fields (3)

        private readonly TextCue caption;
        private readonly int index;
        private readonly List<UpdateCmd<Line>> updateCdms;

        #endregion Fields

        #region Properties (1)

        // ReSharper [InheritdocConsiderUsage]
        public override string Name
        {
            get { return Resources.ApplyFormatCmd_Name; }
        }

        #endregion Properties

        #region Constructors (1)

        public ApplyFormatCmd(object owner, TextCue caption, int index)
            : base(owner)
        {
            updateCdms = new List<UpdateCmd<Line>>();
            this.caption = caption;
            this.index = index;
        }

        #endregion Constructors

        #region Methods (3)

        // Public Methods (3)

        // ReSharper [InheritdocConsiderUsage]
        public override bool DoWork()
        {
            var formatProvider = caption[index];
            for (var i = 0; i < caption.Count; i++)
            {
                if (i == index)
                    continue;
                var c = caption[i];
                var updCmd = new UpdateCmd<Line>(Owner, c, formatProvider);
                if (!updCmd.DoWork())
                {
                    // Rolls back only the updates that succeeded before this failure, walking them
                    // in the order they were applied.
                    foreach (var cmd in updateCdms)
                        cmd.UndoWork();
                    return false;
                }
                updateCdms.Add(updCmd);
            }
            return true;
        }

        // ReSharper [InheritdocConsiderUsage]
        public override void UndoWork()
        {
            // Undoes in the same forward order in which the updates were applied.
            foreach (var cmd in updateCdms)
                cmd.UndoWork();
        }

        // ReSharper [InheritdocConsiderUsage]
        public override void RedoWork()
        {
            foreach (var cmd in updateCdms)
                cmd.RedoWork();
        }

        #endregion Methods
    }
}

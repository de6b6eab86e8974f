/*
 * Sets one named property on a single line of a text cue's content in one language, with undo and
 * redo. The constructor reads that line's State into state. DoWork sets the property on that
 * stored state and then swaps it onto the line. Each Swap exchanges the line's State with the
 * stored one and then refreshes the cue's previews.
 */
using System;

namespace Norvovex.Commands
{
    public class UpdateLineContentCmd : LoggableCommand
    {
        readonly TextCue cue;
        readonly string property;
        readonly object value;
        /// <summary>
        /// Holds whichever state is not on the line right now: the new one after an undo, the old
        /// one after a redo.
        /// </summary>
        LineContent state;
        readonly Language language;
        readonly int idx;

        #region Properties
        public override string Name
        { get { return Properties.Resources.CmdUpdateLineContent_Name; } }
        #endregion

        #region Constructors
        public UpdateLineContentCmd(object owner, TextCue cue, Language language, int idx, string property, object value)
            : base(owner)
        {
            if (cue == null)
                throw new ArgumentNullException("cue");

            this.cue = cue;
            this.language = language;

            // The content is cast to TextContent and the line is read here, so a wrong language or
            // index fails when the command is built.
            TextContent tc = (TextContent)cue.GetContent(language);
            this.state = tc[idx].State;

            if (string.IsNullOrEmpty(property))
                throw new ArgumentNullException("property");

            this.property = property;
            this.value = value;
            this.idx = idx;
        }
        #endregion

        #region Work
        public override bool DoWork()
        {
            // The property is applied to the stored state and not to the line, so the line changes
            // only through the swap that follows.
            state.SetProperty(property, value);
            RedoWork();
            return true;
        }

        public override void UndoWork()
        {
            Swap();
        }

        public override void RedoWork()
        {
            Swap();
        }

        void Swap()
        {
            TextContent tc = (TextContent)cue.GetContent(language);

            LineContent temp = tc[idx].State;
            tc[idx].State = state;
            state = temp;

            // Previews are refreshed after every swap, so undo and redo both update them.
            Refresh();
        }

        void Refresh()
        {
            cue.RefreshPreviews();
        }
        #endregion
    }
}

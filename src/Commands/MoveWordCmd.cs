/*
 * Moves one word between neighbouring line contents of one language. Forward picks the last word
 * of the source line and passes it to the destination's AddBefore. Backward picks the first word
 * and passes it to AddAfter. The destination is the adjacent line of the same content or, at the
 * edge, the first or last line of the directly adjacent text cue. Undo picks the word from the
 * matching end of the destination and returns it to the source. Previews of the source cue, and of
 * the destination cue if it is a different one, are refreshed.
 */
namespace Norvovex.Commands
{
    internal class MoveWordCmd : LoggableCommand
    {
        private readonly TextContent content;
        private TextContent destContent;
        private readonly int index;
        private readonly bool forward;
        private readonly LineContent source;
        private LineContent destination;

        public override string Name
        {
            get { return Properties.Resources.CmdMoveWord_Name; }
        }

        public MoveWordCmd(object owner, TextContent content, int index, bool forward) : base(owner)
        {
            this.content = content;
            // destContent stays equal to content unless the destination lies in another cue, and
            // Refresh relies on that.
            this.destContent = this.content;
            this.index = index;
            this.forward = forward;
            this.source = this.content[this.index];
        }

        public override bool DoWork()
        {
            if (!FindDest())
            {
                return false;
            }
            RedoWork();
            return true;
        }

        public override void UndoWork()
        {
            if (forward)
            {
                string word = destination.PickFirstWord();
                source.AddAfter(word);
            }
            else
            {
                string word = destination.PickLastWord();
                source.AddBefore(word);
            }
            Refresh();
        }

        public override void RedoWork()
        {
            if (forward)
            {
                string word = source.PickLastWord();
                destination.AddBefore(word);
            }
            else
            {
                string word = source.PickFirstWord();
                destination.AddAfter(word);
            }
            Refresh();
        }

        private bool FindDest()
        {
            if (forward)
            {
                return FindForwardDest();
            }
            else
            {
                return FindBackwardDest();
            }
        }

        private bool FindForwardDest()
        {
            int cueIndex = content.Owner.Index;
            Track track = content.Owner.Track;
            Language language = content.Language;
            int index = this.index + 1;
            // Example: with 3 lines, index 0 or 1 targets the next line of the same content, and
            // index 2 looks at the next cue.
            if (index < content.Count)
            {
                destination = content[index];
                return true;
            }
            // Only the directly adjacent cue is checked. If it is not a text cue, or its content
            // has no lines, the move fails. MoveLineCmd, by contrast, skips cues that are not text
            // cues.
            if (cueIndex + 1 <= track.Count - 1)
            {
                TextCue cue = track[cueIndex + 1] as TextCue;
                if (cue == null)
                {
                    return false;
                }
                TextContent nextContent = cue.GetContent(language) as TextContent;
                if (nextContent.Count > 0)
                {
                    destination = nextContent.First;
                    destContent = nextContent;
                    return true;
                }
            }
            return false;
        }

        private bool FindBackwardDest()
        {
            int cueIndex = content.Owner.Index;
            Track track = content.Owner.Track;
            Language language = content.Language;
            int i = this.index - 1;
            if (i > -1)
            {
                destination = content[i];
                return true;
            }
            if (cueIndex - 1 > -1)
            {
                TextCue cue = track[cueIndex - 1] as TextCue;
                if (cue == null)
                {
                    return false;
                }
                TextContent values = cue.GetContent(language) as TextContent;
                if (values.Count > 0)
                {
                    destination = values.Last;
                    destContent = values;
                    return true;
                }
            }
            return false;
        }

        private void Refresh()
        {
            content.Owner.RefreshPreviews();
            // The same content means the same cue, so that cue is refreshed only once.
            if (content == destContent)
            {
                return;
            }
            destContent.Owner.RefreshPreviews();
        }
    }
}

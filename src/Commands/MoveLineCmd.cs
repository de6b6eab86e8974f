/*
 * Moves a line at the edge of a text cue into the nearest other text cue in the track. Forward
 * moves the last line to the start of the next text cue, and backward moves the first line to the
 * end of the previous one. The move uses four inner commands: create an empty line in the
 * destination, update it from the source line, update each language's line content, then remove
 * the source line. If a step fails, the steps already done are undone, latest stage first. Undo
 * and redo replay only the create and remove commands.
 */
using System.Collections.Generic;


namespace Norvovex.Commands
{
    internal class MoveLineCmd : LoggableCommand
    {
        private readonly bool forward;
        private readonly TextCue source;
        private int srcIndex;

        private CreateLineCmd createCmd;
        private UpdateCmd<Line> updateCmd;
        private readonly IList<UpdateCmd<LineContent>> contentCmds;
        private RemoveLineCmd removeCmd;

        private TextCue destination;
        private int dstIndex;


        public override string Name
        {
            get { return Properties.Resources.CmdMovelLine_Name; }
        }

        public MoveLineCmd(object owner, TextCue source, bool forward) : base(owner)
        {
            this.contentCmds = new List<UpdateCmd<LineContent>>();
            this.source = source;
            this.forward = forward;
        }

        public override bool DoWork()
        {
            // A cue with no lines has nothing to move.
            if (source.Count < 1)
            {
                return false;
            }
            if (!FindDest())
            {
                return false;
            }
            if (!CreateLine())
            {
                return false;
            }
            if (!UpdateLine())
            {
                return false;
            }
            if (!UpdateLineContent())
            {
                return false;
            }
            if (!RemoveLine())
            {
                return false;
            }
            return true;
        }

        public override void UndoWork()
        {
            // The remove is undone before the create, the reverse of the order DoWork used.
            removeCmd.UndoWork();
            createCmd.UndoWork();
        }

        public override void RedoWork()
        {
            createCmd.RedoWork();
            removeCmd.RedoWork();
        }

        private bool FindDest()
        {
            Track track = source.Track;
            int index = source.Index;
            TextCue next;
            if (forward)
            {
                // Cues that are not text cues are skipped. The search fails only when it reaches
                // the end of the track, or the start of the track going backward.
                for (int i = index + 1; i < track.Count; i++)
                {
                    next = track[i] as TextCue;
                    if (next != null)
                    {
                        destination = next;
                        srcIndex = source.Count - 1;
                        dstIndex = 0;
                        return true;
                    }
                }
            }
            else
            {
                for (int i = index - 1; i > -1; i--)
                {
                    next = track[i] as TextCue;
                    if (next != null)
                    {
                        destination = next;
                        srcIndex = 0;
                        dstIndex = -1;
                        return true;
                    }
                }
            }
            return false;
        }

        private bool CreateLine()
        {
            this.createCmd = new CreateLineCmd(Owner, destination, dstIndex);
            return this.createCmd.DoWork();
        }

        private bool UpdateLine()
        {
            // Forward reads index 0, where the new line was inserted. Backward reads the
            // destination's last index.
            int idx = forward ? 0 : destination.Count - 1;
            Line newLine = destination[idx];
            Line sourceLine = source[srcIndex];
            this.updateCmd = new UpdateCmd<Line>(Owner, newLine, sourceLine);
            if (!this.updateCmd.DoWork())
            {
                createCmd.UndoWork();
                return false;
            }
            return true;
        }

        private bool UpdateLineContent()
        {
            int idx = forward ? 0 : destination.Count - 1;
            // There is one content per destination language, and the source content is looked up
            // by that content's language.
            foreach (Content content in destination.Contents)
            {
                TextContent textContent = (TextContent)content;
                LineContent newContent = textContent[idx];
                textContent = (TextContent)source.GetContent(textContent.Language);
                LineContent sourceContent = textContent[srcIndex];
                UpdateCmd<LineContent> cmd = new UpdateCmd<LineContent>(Owner, newContent, sourceContent);
                if (!cmd.DoWork())
                {
                    // Rollback goes by stage: first the content updates done so far, then the line
                    // update, then the created line.
                    foreach (UpdateCmd<LineContent> c in contentCmds)
                    {
                        c.UndoWork();
                    }
                    this.updateCmd.UndoWork();
                    createCmd.UndoWork();
                    return false;
                }
                contentCmds.Add(cmd);
            }
            return true;
        }

        private bool RemoveLine()
        {
            // srcIndex still points at the moved line, because only the destination cue gained a
            // line.
            removeCmd = new RemoveLineCmd(Owner, source, srcIndex);
            if (!removeCmd.DoWork())
            {
                foreach (UpdateCmd<LineContent> c in contentCmds)
                {
                    c.UndoWork();
                }
                this.updateCmd.UndoWork();
                createCmd.UndoWork();
                return false;
            }
            return true;
        }
    }
}

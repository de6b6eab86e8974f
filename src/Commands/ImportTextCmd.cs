/*
 * Fills the text of consecutive lines, starting at the given content's cue, from clipboard text
 * split into chunks. FindItems collects the line contents in the content's language for cues from
 * that cue onward, as long as each line's speaker equals the first line's speaker. ReadClipboard
 * then breaks the clipboard into word groups, at most one per collected line. DoWork pairs them in
 * order, wraps each assignment in an UpdateCmd on the Text property and runs them, and undo and
 * redo replay those inner commands.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Norvovex.Properties;


namespace Norvovex.Commands
{
    internal class ImportTextCmd : LoggableCommand
    {
        private readonly TextContent content;
        private readonly List<LineContent> items;
        private readonly List<string> texts;
        private readonly List<UpdateCmd<LineContent>> commands;

        public ImportTextCmd(object owner, TextContent content)
            : base(owner)
        {
            if (content == null)
            {
                throw new ArgumentNullException("content");
            }
            this.items = new List<LineContent>();
            this.texts = new List<string>();
            this.commands = new List<UpdateCmd<LineContent>>();
            this.content = content;
        }

        public override string Name
        {
            get { return Resources.CmdImportText_Name; }
        }

        public override bool DoWork()
        {
            if (!FindItems())
            {
                return false;
            }
            if (!ReadClipboard())
            {
                return false;
            }

            // ReadClipboard never makes more chunks than there are items, so only texts can be
            // shorter. For example, 5 lines and 3 chunks update only the first 3 lines.
            int max = Math.Min(items.Count, texts.Count);
            for (int i = 0; i < max; i++)
            {
                LineContent item = items[i];
                string text = texts[i];
                UpdateCmd<LineContent> cmd = new UpdateCmd<LineContent>(Owner, item, "Text", text);
                commands.Add(cmd);
            }
            foreach (UpdateCmd<LineContent> cmd in commands)
            {
                cmd.DoWork();
            }
            return true;
        }

        public override void UndoWork()
        {
            foreach (UpdateCmd<LineContent> cmd in commands)
            {
                cmd.UndoWork();
            }
        }

        public override void RedoWork()
        {
            foreach (UpdateCmd<LineContent> cmd in commands)
            {
                cmd.RedoWork();
            }
        }

        private bool FindItems()
        {
            Language language = content.Language;
            TextCue cue = content.Owner;
            // An empty cue has no First line to take the speaker from, so the import fails.
            if (cue.Count == 0)
            {
                return false;
            }
            Speaker speaker = cue.First.Speaker;
            int index = cue.Index;
            Track track = cue.Track;
            bool speakerChanged = false;
            // The scan ends at the first cue that is not a text cue, or at the first line with a
            // different speaker even in the middle of a cue. Lines before that point in the same
            // cue are kept.
            for (int i = index; i < track.Count; i++)
            {
                TextCue item = track[i] as TextCue;
                if (item == null)
                {
                    break;
                }
                TextContent textContent = item.GetContent(language) as TextContent;
                for (int l = 0; l < item.Count; l++)
                {
                    if (item[l].Speaker != speaker)
                    {
                        speakerChanged = true;
                        break;
                    }
                    // Line l of the cue and entry l of its text content for this language are
                    // treated as the same line.
                    LineContent lineContent = textContent[l];
                    items.Add(lineContent);
                }
                if (speakerChanged)
                {
                    break;
                }
            }
            return items.Count > 0;
        }

        private bool ReadClipboard()
        {
            string text = System.Windows.Forms.Clipboard.GetText();
            if (string.IsNullOrEmpty(text))
            {
                // An empty clipboard makes DoWork fail before any UpdateCmd is created.
                return false;
            }

            // Only spaces split the text, so line breaks and tabs stay inside words.
            var words = text.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
            int j = 0;
            for (int i = 0; i < items.Count; i++)
            {
                if (j >= words.Length)
                {
                    break;
                }
                string s = words[j++];
                // Words are added while the chunk length plus the next word's length stays under
                // 37, without counting the joining space. For example, a 30-character chunk takes
                // a 6-character word (36) but not a 7-character one (37).
                while (j < words.Length && s.Length + words[j].Length < 37)
                {
                    s += " " + words[j++];
                }
                // Words left over after the last collected line are dropped.
                texts.Add(s);
            }
            return true;
        }
    }
}

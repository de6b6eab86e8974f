/*
 * Tool window that searches the words of the cues bound to a track grid and replaces text through
 * undoable commands. Find_Click splits each cue's text in the grid's current language into words
 * and stores in currentCue one past the cue it selected; the replace button acts on the cue just
 * before that index. Both replace buttons, Ctrl+Z and Ctrl+Y go through the shared CommandManager
 * and then refresh every cue preview and the grid. KeyPreview is on, so these keys reach the form
 * before the focused child control.
 */
using Norvovex.Commands;
using Norvovex.View.Grids;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Norvovex.View
{
    public partial class FindAndReplaceForm : Form
    {
        TrackGrid trackGrid;
        /// <summary>
        /// One past the index of the last cue Find selected, and 0 before any match; it is the
        /// start of the next search and, minus one, the cue Replace edits.
        /// </summary>
        int currentCue;

        internal FindAndReplaceForm(TrackGrid trackGrid)
        {
            InitializeComponent();

            this.trackGrid = trackGrid;
        }

        void AppendWordsFromText(ref List<string> list, string text)
        {
            // Punctuation becomes a space before splitting on spaces, and empty pieces are
            // dropped: "Hello, world!" yields Hello and world. Only the space character splits, so
            // text joined by a tab or line break stays one entry.
            string[] words = Regex.Replace(text, @"[^\w\s]", " ").Split(' ');
            foreach (var word in words)
            {
                if (word.Length > 0)
                {
                    list.Add(word);
                }
            }
        }

        List<string> GetWordsFromCue(Cue c)
        {
            // Only contents whose Language.Id matches the grid's language are read; a cue of any
            // other type gives an empty list.
            Language lang = trackGrid.Language;
            List<string> ListOfWords = new List<string>();

            if (c is TextCue)
            {
                foreach (Content cont in ((TextCue)c).Contents)
                {
                    if (cont.Language.Id != lang.Id) continue;
                    TextContent content = (TextContent)cont;


                    // A text content is enumerated as lines, and each line's text is split
                    // separately.
                    foreach (LineContent line in content)
                    {
                        AppendWordsFromText(ref ListOfWords, line.Text);
                    }
                }
            }
            else if (c is AudioCue)
            {
                foreach (Content cont in ((AudioCue)c).Contents)
                {
                    if (cont.Language.Id != lang.Id) continue;
                    AudioContent content = cont as AudioContent;

                    AppendWordsFromText(ref ListOfWords, content.Text);
                }
            }
            else if (c is ImageCue)
            {

                foreach (Content cont in ((ImageCue)c).Contents)
                {
                    if (cont.Language.Id != lang.Id) continue;
                    ImageContent content = cont as ImageContent;

                    AppendWordsFromText(ref ListOfWords, content.Text);
                }
            }
            return ListOfWords;
        }

        private void Find_Click(object sender, EventArgs e)
        {
            if (findTextbox.Text.Length == 0) return;
            Track track = trackGrid.BoundTrack;
            for (int i = 0; i < track.Count; ++i)
            {
                // The search wraps around the track starting at currentCue: with 5 cues and
                // currentCue 4 the order is 4, 0, 1, 2, 3, and after a match on cue 4 currentCue
                // becomes 5, which the modulo turns back to 0.
                int cueIndex = (i + currentCue) % track.Count;
                Cue c = track[cueIndex];

                List<string> ListOfWords = GetWordsFromCue(c);
                for (int j = 0; j < ListOfWords.Count; ++j)
                {
                    // The match is a substring test inside each word, lowering both sides when the
                    // box is unchecked, so "or" finds "World".
                    if ((!caseSensitiveCheckbox.Checked && ListOfWords[j].ToLower().Contains(findTextbox.Text.ToLower())) ||
                        (caseSensitiveCheckbox.Checked && ListOfWords[j].Contains(findTextbox.Text)))
                    {
                        this.trackGrid.SelectRow(cueIndex);
                        this.currentCue = cueIndex + 1;
                        return;
                    }
                }
            }

            // Reached only after every cue was checked once; currentCue is left as it was.
            MessageBox.Show(Properties.Resources.TrackGrid_SearchNotFound);
        }



        private void replaceButton_Click(object sender, EventArgs e)
        {
            // Nothing is replaced until Find has selected a cue.
            if (currentCue < 1) return;

            // The form passes itself as owner, which lets UndoCommand and RedoCommand recognise
            // the command later; the last argument is the inverse of the case-sensitive box.
            ReplaceWordInCue command = new ReplaceWordInCue(this, 
                currentCue - 1, 
                findTextbox.Text, 
                replaceTextbox.Text, 
                trackGrid.Language, 
                !caseSensitiveCheckbox.Checked);

            CommandManager.Instance.Do(command);
            foreach (Cue c in ProjectManager.Instance.Project.Track)
            {
                c.RefreshPreviews();
            }
            trackGrid.Refresh();
        }

        private void replaceAllButton_Click(object sender, EventArgs e)
        {
            ReplaceWordInTrack command = new ReplaceWordInTrack(this, 
                findTextbox.Text, 
                replaceTextbox.Text, 
                trackGrid.Language, 
                !caseSensitiveCheckbox.Checked);

            CommandManager.Instance.Do(command);
            foreach (Cue c in ProjectManager.Instance.Project.Track)
            {
                c.RefreshPreviews();
            }
            trackGrid.Refresh();
        }

        private void FindAndReplaceForm_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Z when (e.Control):
                    e.Handled = true;
                    UndoCommand();
                    break;
                case Keys.Y when (e.Control):
                    e.Handled = true;
                    RedoCommand();
                    break;
                case Keys.Escape:
                    e.Handled = true;
                    this.Close();
                    break;
            }
        }

        private void UndoCommand()
        {
            LoggableCommand command = CommandManager.Instance.LastCommand;
            if (command == null) return;
            // Ctrl+Z here only undoes when the newest command came from this form, so edits made
            // elsewhere are left alone.
            if (command.Owner != this) return;

            CommandManager.Instance.Undo();
            foreach (Cue c in ProjectManager.Instance.Project.Track)
            {
                c.RefreshPreviews();
            }
            trackGrid.Refresh();
        }

        private void RedoCommand()
        {
            LoggableCommand command = CommandManager.Instance.NextCommand;
            if (command == null) return;
            // Likewise, Ctrl+Y only redoes a command this form issued.
            if (command.Owner != this) return;

            CommandManager.Instance.Redo();
            foreach (Cue c in ProjectManager.Instance.Project.Track)
            {
                c.RefreshPreviews();
            }
            trackGrid.Refresh();
        }
    }
}

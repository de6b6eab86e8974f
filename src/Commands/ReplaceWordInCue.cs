/*
 * Replaces whole-word matches of one string with another in a single cue's content for one
 * language, and puts the old text back on undo. DoWork simply runs RedoWork. RedoWork first saves
 * the current text and then rewrites it through ReplaceWord: text cues are saved line by line into
 * previousLines, and audio and image cues through their Text property into previousText. UndoWork
 * writes that saved text back. The saved text is rebuilt on every redo, so undo restores the text
 * as it stood just before the latest redo.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Norvovex.Commands
{
    class ReplaceWordInCue : LoggableTrackCmd
    {
        /// <summary>
        /// Line texts saved before replacement, in the order the lines were visited; UndoWork reads
        /// them back by line position.
        /// </summary>
        List<string> previousLines;
        /// <summary>
        /// Text of matching audio or image contents saved before replacement; if more than one
        /// content matches the language, their texts are joined together here.
        /// </summary>
        string previousText;

        /// <summary>
        /// The cue is looked up in Track by this position on every redo and undo, so the track must
        /// hold the same cue there each time.
        /// </summary>
        readonly int cueIndex;
        readonly string toReplace;
        readonly string replaceWith;
        readonly Language lang;
        /// <summary>
        /// When true, "Cat" and "CAT" also match a toReplace of "cat".
        /// </summary>
        readonly bool ignoreCase;

        #region Properties
        public override string Name
        { get { return Properties.Resources.CmdReplaceWord_Name; } }
        #endregion

        #region Constructors
        public ReplaceWordInCue(object owner, int cueIndex, string toReplace, string replaceWith, Language lang, bool ignoreCase = false)
            : base(owner)
        {
            this.cueIndex = cueIndex;
            this.toReplace = toReplace;
            this.replaceWith = replaceWith;
            this.lang = lang;
            this.ignoreCase = ignoreCase;
        }
        #endregion

        #region Work
        public override bool DoWork()
        {
            RedoWork();
            return true;
        }

        public override void UndoWork()
        {
            // Undo finds the cue by type the same way RedoWork does, so it restores whichever kind
            // of content was saved.
            Cue c = Track[cueIndex];
            if (c is TextCue)
            {
                foreach (Content cnt in ((TextCue)c).Contents)
                {
                    if (cnt.Language.Id == lang.Id)
                    {
                        TextContent tc = (TextContent)cnt;
                        for (int i = 0; i < tc.Count; i++)
                        {
                            // Each line gets back the text saved at the same position, so the
                            // content must still have its lines in the order they had when they
                            // were saved.
                            tc[i].Text = previousLines[i];
                        }
                    }
                }
            }
            else if (c is AudioCue)
            {
                foreach (Content cnt in ((AudioCue)c).Contents)
                {
                    if (cnt.Language.Id == lang.Id)
                    {
                        AudioContent ac = cnt as AudioContent;
                        ac.Text = previousText;
                    }
                }
            }
            else if (c is ImageCue)
            {
                foreach (Content cnt in ((ImageCue)c).Contents)
                {
                    if (cnt.Language.Id == lang.Id)
                    {
                        ImageContent ic = cnt as ImageContent;
                        ic.Text = previousText;
                    }
                }
            }
        }

        /// <summary>
        /// A match counts only where the word follows the start of the text or non-word characters
        /// and comes before the end or a non-word character, so "cat" inside "concat" or "cats" is
        /// left alone.
        /// </summary>
        string ReplaceWord(string text, string oldWord, string newWord)
        {
            // Both words are escaped, so characters such as ? or ( or $ in them are taken as text.
            // The leading separator is captured and put back, and the trailing one only looked
            // ahead at, so only the word itself changes and "a cat, cat" with "cat"→"dog" gives
            // "a dog, dog".
            string pattern = "(^|[^\\w]+)(" + Regex.Escape(oldWord) + ")(?=$|[^\\w])";
            // The braces mark where the group number ends, so a new word that starts with a digit
            // is not read as part of the group reference.
            string replacement = "${1}" + newWord.Replace("$", "$$");

            if (ignoreCase)
                return Regex.Replace(text, pattern, replacement, RegexOptions.IgnoreCase);

            return Regex.Replace(text, pattern, replacement);
        }

        public override void RedoWork()
        {
            // The saved state is reset on each redo, so a redo after an undo saves the current
            // text instead of adding to the old copy.
            previousLines = new List<string>();
            previousText = "";

            Cue c = Track[cueIndex];
            if (c is TextCue)
            {
                foreach (Content cnt in ((TextCue)c).Contents)
                {
                    if (cnt.Language.Id == lang.Id)
                    {
                        TextContent tc = (TextContent)cnt;

                        // Each line is saved before it is changed, which keeps previousLines in
                        // the same order as UndoWork's index loop.
                        foreach (LineContent lc in tc)
                        {
                            previousLines.Add(lc.Text);
                            lc.Text = ReplaceWord(lc.Text, toReplace, replaceWith);
                        }
                    }
                }
            }
            else if (c is AudioCue)
            {
                foreach (Content cnt in ((AudioCue)c).Contents)
                {
                    if (cnt.Language.Id == lang.Id)
                    {
                        AudioContent ac = cnt as AudioContent;
                        // With one matching audio content this is just its text; more than one are
                        // joined together.
                        previousText += ac.Text;
                        ac.Text = ReplaceWord(ac.Text, toReplace, replaceWith);
                    }
                }
            }
            else if (c is ImageCue)
            {
                foreach (Content cnt in ((ImageCue)c).Contents)
                {
                    if (cnt.Language.Id == lang.Id)
                    {
                        ImageContent ic = cnt as ImageContent;
                        previousText += ic.Text;
                        ic.Text = ReplaceWord(ic.Text, toReplace, replaceWith);
                    }
                }
            }
        }
        #endregion
    }
}

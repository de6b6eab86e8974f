/*
 * Replaces whole-word matches in every cue of the track for one language, counts them, and shows
 * the total in a message box. RedoWork walks Track in order and adds one PreviousData per cue.
 * Text cues save their line texts in lines, and audio and image cues save their text in text.
 * UndoWork reads those entries back using the cue's position as the index. ReplaceWord returns the
 * new string and reports its match count through an out parameter, and RedoWork adds these counts
 * up. Because DoWork runs RedoWork, the message box also appears on the first run and on every
 * redo.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Norvovex.Commands
{
    class ReplaceWordInTrack : LoggableTrackCmd
    {
        /// <summary>
        /// One entry per cue, in track order, rebuilt on every redo.
        /// </summary>
        List<PreviousData> previousData;

        readonly string toReplace;
        readonly string replaceWith;
        readonly Language lang;
        readonly bool ignoreCase;

        #region Properties
        public override string Name
        { get { return Properties.Resources.CmdReplaceWord_Name; } }
        #endregion

        #region Constructors
        public ReplaceWordInTrack(object owner, string toReplace, string replaceWith, Language lang, bool ignoreCase = false)
            : base(owner)
        {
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
            // previousData is read by cue position, so the track must keep the same cues in the
            // same order as at the last redo.
            for (int cueIndex = 0; cueIndex < Track.Count; cueIndex++)
            {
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
                                // Lines are put back by their position within this content.
                                tc[i].Text = previousData[cueIndex].lines[i];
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
                            ac.Text = previousData[cueIndex].text;
                        }
                    }
                }
                else if (c is ImageCue)
                {
                    foreach (Content cnt in ((ImageCue)c).Contents)
                    {
                        if (cnt.Language.Id == lang.Id)
                        {
                            ImageContent imageContent = cnt as ImageContent;
                            imageContent.Text = previousData[cueIndex].text;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The count comes from a separate Matches call that uses the same pattern and options as
        /// the Replace call.
        /// </summary>
        string ReplaceWord(string text, string oldWord, string newWord, out int replacementsMade)
        {
            // The trailing separator is only looked ahead at, so it can lead the next match.
            string pattern = "(^|[^\\w]+)(" + Regex.Escape(oldWord) + ")(?=$|[^\\w])";
            // The captured separator is put back in front of the new word, and "$" is doubled so a
            // dollar in the new word stays literal: a new word of "$5" becomes "$$5" and is
            // written as "$5".
            string replacement = "${1}" + newWord.Replace("$", "$$");

            if (ignoreCase)
            {
                // Counts matches before replacing, the same matches Replace changes.
                replacementsMade = Regex.Matches(text, pattern, RegexOptions.IgnoreCase).Count;
                return Regex.Replace(text, pattern, replacement, RegexOptions.IgnoreCase);
            }


            // Without ignoreCase the match is case-sensitive, so "cat, Cat" searched for "cat"
            // counts 1 and changes only the first word.
            replacementsMade = Regex.Matches(text, pattern).Count;
            return Regex.Replace(text, pattern, replacement);
        }

        public override void RedoWork()
        {
            // Running total over all cues and lines; it is shown once after the loop.
            int replacementsMade = 0;

            previousData = new List<PreviousData>();

            foreach (Cue c in Track)
            {
                // An entry is added for every cue before its type is checked, so cues of other
                // kinds still take a slot and list positions stay aligned with track positions.
                previousData.Add(new PreviousData());
                if (c is TextCue)
                {
                    previousData[previousData.Count - 1].lines = new List<string>();

                    foreach (Content cnt in ((TextCue)c).Contents)
                    {
                        if (cnt.Language.Id == lang.Id)
                        {
                            TextContent tc = (TextContent)cnt;

                            foreach (LineContent lc in tc)
                            {
                                // Saved before the line is rewritten so undo gets the original
                                // text.
                                previousData[previousData.Count - 1].lines.Add(lc.Text);

                                int r;
                                lc.Text = ReplaceWord(lc.Text, toReplace, replaceWith, out r);
                                // For example, a line "cat cat" searched for "cat" adds 2 here.
                                replacementsMade += r;
                            }
                        }
                    }
                }
                else if (c is AudioCue)
                {
                    previousData[previousData.Count - 1].text = "";

                    foreach (Content cnt in ((AudioCue)c).Contents)
                    {
                        if (cnt.Language.Id == lang.Id)
                        {
                            AudioContent ac = cnt as AudioContent;
                            // If more than one audio content matches the language, their texts are
                            // joined together.
                            previousData[previousData.Count - 1].text += ac.Text;

                            int r;
                            ac.Text = ReplaceWord(ac.Text, toReplace, replaceWith, out r);
                            replacementsMade += r;
                        }
                    }
                }
                else if (c is ImageCue)
                {
                    previousData[previousData.Count - 1].text = "";

                    foreach (Content cnt in ((ImageCue)c).Contents)
                    {
                        if (cnt.Language.Id == lang.Id)
                        {
                            ImageContent ic = cnt as ImageContent;
                            previousData[previousData.Count - 1].text += ic.Text;

                            int r;
                            ic.Text = ReplaceWord(ic.Text, toReplace, replaceWith, out r);
                            replacementsMade += r;
                        }
                    }
                }
            }

            // The total over the whole track is passed as the single argument to the resource
            // format string.
            MessageBox.Show(string.Format(Properties.Resources.OcurrencesReplaced_Message, replacementsMade));
        }
        #endregion

        #region Private classes
        /// <summary>
        /// Saved text for one cue: lines is set for text cues and text for audio and image cues,
        /// and the other field stays null.
        /// </summary>
        class PreviousData
        {
            public List<string> lines;
            public string text;
        }
        #endregion
    }
}

using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Norvovex.Parsing
{
    /// <summary>
    /// Wraps words into cues of at most MaxLinesPerCue lines of MaxCharsPerLine characters. A word
    /// that does not fit opens a new line, or a new cue once the lines are full; with
    /// SmartNewLines, a word that ends a sentence also ends its cue.
    /// </summary>
    public class DummyTextProcessor : TextProcessor
    {
        public override List<TextCue> Process(Norvovex.Components.Text.Block item)
        {
            var maxLines = this.MaxLinesPerCue;
            var maxLength = this.MaxCharsPerLine;
            Regex cueEnd = null;
            if (this.SmartNewLines && this.CueEndDetectionStrings != null && this.CueEndDetectionStrings.Count > 0)
                cueEnd = new Regex("(?:" + string.Join("|", this.CueEndDetectionStrings) + ")$");
            var ended = false;
            var results = new List<TextCue>();
            var cue = Cue.Create("Text") as TextCue;
            cue.CreateLine();
            results.Add(cue);
            if (item.Count > 0)
                cue.Start = item.First().Start;
            var content = cue.DefaultContent as TextContent;
            var line = content.Last;
            foreach (Norvovex.Components.Text.Word w in item)
            {
                // The 1 allows for the separating space. For example, a 30-character line plus a
                // 7-letter word gives 38 and breaks.
                if (ended || line.FullLength + w.Length + 1 > maxLength)
                {
                    if (!ended && cue.Count < maxLines)
                    {
                        cue.CreateLine();
                        line = content.Last;
                    }
                    else
                    {
                        this.Fill(cue, maxLines);
                        cue = Cue.Create("Text") as TextCue;
                        cue.CreateLine();
                        cue.Start = w.Start;
                        results.Add(cue);
                        content = cue.DefaultContent as TextContent;
                        line = content.Last;
                    }
                }
                line.AddAfter(w.Value);
                cue.End = w.End;
                ended = cueEnd != null && cueEnd.IsMatch(w.Value);
            }
            this.Fill(cue, maxLines);
            return results;
        }

        /// <summary>
        /// With FillWithEmptyLines, pads the cue to exactly maxLines lines, so a short cue still
        /// has a fixed line count.
        /// </summary>
        private void Fill(TextCue cue, int maxLines)
        {
            if (!this.FillWithEmptyLines)
                return;
            while (cue.Count < maxLines)
                cue.CreateLine();
        }

        protected override void OnDoWorkAsync(List<Norvovex.Components.Text.Word> item)
        {
            throw new System.NotImplementedException();
        }
    }
}

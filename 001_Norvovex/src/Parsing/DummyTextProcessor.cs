using System.Collections.Generic;
using System.Linq;

namespace Norvovex.Parsing
{
    /// <summary>
    /// Wraps words into cues of at most 2 lines of 37 characters. A word that does not fit opens a
    /// new line, or a new cue once 2 lines are full.
    /// </summary>
    public class DummyTextProcessor : TextProcessor
    {
        private int maxLines = 2;
        private int maxLength = 37;
        public override List<TextCue> Process(Norvovex.Components.Text.Block item)
        {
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
                if (line.FullLength + w.Length + 1 > maxLength)
                {
                    if (cue.Count < maxLines)
                    {
                        cue.CreateLine();
                        line = content.Last;
                    }
                    else
                    {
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
            }
            // Pads the last cue to exactly maxLines lines, so a short cue still has a fixed line
            // count.
            while (cue.Count < maxLines)
                cue.CreateLine();
            return results;
        }

        protected override void OnDoWorkAsync(List<Norvovex.Components.Text.Word> item)
        {
            throw new System.NotImplementedException();
        }
    }
}

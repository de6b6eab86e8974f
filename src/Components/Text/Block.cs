using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Norvovex.Components.Text
{
    /// <summary>
    /// The words of one script entry, said by one speaker between Start and End (ms).
    /// </summary>
    public sealed class Block : List<Word>
    {
        public Speaker Speaker { get; set; }

        public long Start { get; set; }

        public long End { get; set; }

        /// <summary>
        /// Splits the text into words at white space. Start and End must be set first: each word
        /// gets the share of [Start, End] that its characters take in the text, so a block with no
        /// times gives words with no times.
        /// </summary>
        public void Parse(string text)
        {
            this.Clear();
            if (string.IsNullOrEmpty(text))
                return;

            var length = text.TrimEnd().Length;
            var duration = this.End - this.Start;
            foreach (Match m in Regex.Matches(text, @"\S+"))
            {
                var start = this.Start + duration * m.Index / length;
                var end = this.Start + duration * (m.Index + m.Length) / length;
                this.Add(new Word(m.Value, start, end));
            }
        }
    }
}

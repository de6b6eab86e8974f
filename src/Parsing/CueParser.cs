/*
 * Turns text into cues. A subclass supplies a regular expression and OnParse. Parse matches the
 * text, copies each capture group into Values under its group name, and then lets OnParse build
 * the cues from Values. A failed match or any exception gives null instead of a list.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Norvovex.Parsing
{
    public abstract class CueParser
    {
        private readonly Regex regex;
        /// <summary>
        /// Shared per instance and cleared on each Parse, so it holds only the latest match.
        /// </summary>
        private readonly Dictionary<string, string> values;

        public abstract string CueType { get; }

        protected abstract IList<Cue> OnParse();

        protected Dictionary<string, string> Values
        {
            get
            {
                return this.values;
            }
        }

        protected CueParser(Regex regex)
        {
            if (regex == null)
                throw new ArgumentNullException("regex");
            this.regex = regex;
            this.values = new Dictionary<string, string>();
        }

        /// <summary>
        /// Any other cue type, null included, throws NotImplementedException.
        /// </summary>
        public static CueParser Create(string cueType)
        {
            switch (cueType)
            {
                case "Text":
                    return new TextParser();
                case "Audio":
                    return new AudioParser();
                default:
                    throw new NotImplementedException();
            }
        }

        public IList<Cue> Parse(string text)
        {
            this.Reset();
            IList<Cue> cues = null;
            try
            {
                var match = this.Match(text);
                if (this.Extract(match))
                    cues = this.OnParse();
            }
            catch (Exception ) { }
            return cues;
        }

        private void Reset()
        {
            this.values.Clear();
        }

        private Match Match(string text)
        {
            return this.regex.Match(text);
        }

        private bool Extract(Match match)
        {
            if (!match.Success)
                return false;
            this.values.Clear();
            // Starts at 1 because group 0 is the whole match; unnamed groups are keyed by their
            // number as text, such as "1".
            for (var i = 1; i < match.Groups.Count; i++)
                this.values.Add(this.regex.GroupNameFromNumber(i),
                    match.Groups[i].Value);
            return true;
        }
    }
}

/*
 * Parses one speaker line into text cues. Named regex groups supply the speaker name, optional
 * start and end times, a line type, an off flag and a bracketed intonation. CreateBlock sets the
 * block's speaker and times, then splits the text into the block. ParseBlock hands the block to
 * the TextProcessor for wrapping and stamps the type, off flag and speaker onto every resulting
 * line. Speaker names are resolved against the project's speaker group, and unknown names are
 * added to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Norvovex.Components.Text;

namespace Norvovex.Parsing
{
    public sealed class TextParser : CueParser
    {
        /// <summary>
        /// Static, so every TextParser shares one regex instance.
        /// </summary>
        private static readonly RegexHolder holder = new RegexHolder();

        #region Nested type: RegexHolder

        private class RegexHolder
        {
            private readonly Regex regex;

            public Regex Regex
            {
                get
                {
                    return this.regex;
                }
            }

            /// <summary>
            /// The format is speaker, optional times, optional type (spc, msc or snd), optional
            /// "#o"/"#off", then ":" and an optional [intonation] before the text.
            /// </summary>
            public RegexHolder()
            {
                // \w+ means the speaker must be a single run of word characters, so a line with
                // nothing before the colon does not match.
                const string speakerPattern = @"(?<SPEAKER>\w+)";
                const string timePattern =
                    @"(?<TIME>(?<START>#s(?:tart)?\s*\d{2}:\d{2}:\d{2})\s*(?<END>#e(?:nd)?\s*\d{2}:\d{2}:\d{2})?)?";
                // The hyphen is required: "#t-msc" and "#type-snd" match, but "#t msc" does not.
                const string typePattern = @"(?<TYPE>#t(?:ype)?\-(?:spc|msc|snd))?";
                const string offPattern = @"(?<OFF>#o(?:ff)?)?";
                // The lazy .+? stops at the first "]", so "[soft] hi [x]" gives INTONATION
                // "[soft]" and leaves the rest to TEXT.
                const string intonationPattern = @"(?<INTONATION>\[.+?\])?";
                // .* allows empty text, unlike AudioParser, which needs at least one character.
                const string textPattern = @"(?<TEXT>.*)";
                // For example, "Anna #s 00:00:01 #e 00:00:04 #t-spc: [calm] Hello" gives SPEAKER
                // "Anna", TYPE "#t-spc", INTONATION "[calm]" and TEXT "Hello".
                var pattern = string.Format(@"^{0}\s*{1}\s*{2}\s*{3}\s*:\s*{4}\s*{5}$",
                    speakerPattern,
                    timePattern,
                    typePattern,
                    offPattern,
                    intonationPattern,
                    textPattern);
                this.regex = new Regex(pattern, RegexOptions.ExplicitCapture);
            }
        }

        #endregion

        /// <summary>
        /// The wrapping properties below forward to this object, so assigning Processor also
        /// changes what they read and write.
        /// </summary>
        private TextProcessor processor;
        private Group<Speaker> speakers;

        public override string CueType
        {
            get
            {
                return "Text";
            }
        }
        public Group<Speaker> Speakers
        {
            get
            {
                return this.speakers;
            }
            // ReSharper disable once MemberCanBePrivate.Global
            internal set
            {
                this.speakers = value;
            }
        }
        public TextProcessor Processor
        {
            get
            {
                return this.processor;
            }
            set
            {
                this.processor = value;
            }
        }

        /// <summary>
        /// The wrapping options are the processor's; see TextProcessor.
        /// </summary>
        public int MaxLinesPerCue
        {
            get { return this.processor.MaxLinesPerCue; }
            set { this.processor.MaxLinesPerCue = value; }
        }
        public int MaxCharsPerLine
        {
            get { return this.processor.MaxCharsPerLine; }
            set { this.processor.MaxCharsPerLine = value; }
        }
        public bool SmartNewLines
        {
            get { return this.processor.SmartNewLines; }
            set { this.processor.SmartNewLines = value; }
        }
        public bool FillWithEmptyLines
        {
            get { return this.processor.FillWithEmptyLines; }
            set { this.processor.FillWithEmptyLines = value; }
        }
        public List<string> CueEndDetectionStrings
        {
            get { return this.processor.CueEndDetectionStrings; }
            set { this.processor.CueEndDetectionStrings = value; }
        }

        /// <summary>
        /// Reads project.Speakers at construction, so a project must already be loaded.
        /// </summary>
        internal TextParser() : base(holder.Regex)
        {
            var manager = ProjectManager.Instance;
            var project = manager.Project;
            // The group is captured once, so a project loaded later is not seen by this parser.
            this.speakers = project.Speakers;
            this.processor = new DummyTextProcessor();
        }

        protected override IList<Cue> OnParse()
        {
            var block = this.CreateBlock();
            return this.ParseBlock(block);
        }

        private Block CreateBlock()
        {
            var block = new Block();
            this.InitBlockSpeaker(block);
            this.InitBlockTimes(block);
            var text = this.Values["TEXT"];
            // The block's speaker and times are set before Block.Parse receives the text.
            block.Parse(text);
            return block;
        }

        private void InitBlockSpeaker(Block block)
        {
            var name = this.Values["SPEAKER"];
            if (string.IsNullOrEmpty(name))
                return;
            // GetSpeaker never returns null here, because it creates a speaker for an unknown
            // name.
            var speaker = this.GetSpeaker(name);
            if (speaker == null)
                return;
            block.Speaker = speaker;
        }

        /// <summary>
        /// Times are set only when both start and end are present and parse. A lone start time is
        /// ignored here, unlike in AudioParser.
        /// </summary>
        private void InitBlockTimes(Block block)
        {
            var s = this.Values["START"];
            var e = this.Values["END"];
            if (string.IsNullOrEmpty(s) || string.IsNullOrEmpty(e))
                return;
            s = s.Replace("#s", string.Empty);
            s = s.Replace("tart", string.Empty);
            e = e.Replace("#e", string.Empty);
            e = e.Replace("nd", string.Empty);
            TimeSpan ts1;
            TimeSpan ts2;
            if (!TimeSpan.TryParse(s, out ts1) || !TimeSpan.TryParse(e, out ts2))
                return;
            // For example, "#e 00:00:04" becomes " 00:00:04" after the replaces and parses to 4000
            // ms.
            block.Start = (long)ts1.TotalMilliseconds;
            block.End = (long)ts2.TotalMilliseconds;
        }

        private List<Cue> ParseBlock(Block block)
        {
            // First() needs at least one cue back. DummyTextProcessor always returns one, even for
            // an empty block.
            var cues = this.processor.Process(block);
            var content = (TextContent)cues.First().DefaultContent;
            // The intonation goes only on the first line of the first cue.
            this.ParseIntonation(content.First);
            foreach (var cue in cues)
            {
                foreach (Line l in cue)
                {
                    this.InitLine(l);
                    // Every wrapped line gets the block's speaker, as set by InitBlockSpeaker.
                    l.Speaker = block.Speaker;
                }
            }
            // Cast widens the TextCue list to Cue so it fits the IList<Cue> result of OnParse.
            return cues.Cast<Cue>().ToList();
        }

        private void InitLine(Line line)
        {
            // TYPE and OFF come from the single source line, so every wrapped line gets the same
            // values.
            var type = this.Values["TYPE"];
            if (!string.IsNullOrEmpty(type))
            {
                // "#t-" is removed first, so "#type-msc" becomes "#type-msc" and then "msc" after
                // the second replace.
                type = type.Replace("#t-", string.Empty);
                type = type.Replace("#type-", string.Empty);
                // The prefix checks are ordinal. When none matches, LineType is left as it was.
                if (type.StartsWith("spc", StringComparison.Ordinal))
                    line.LineType = LineType.Speech;
                else if (type.StartsWith("msc", StringComparison.Ordinal))
                    line.LineType = LineType.Music;
                else if (type.StartsWith("snd", StringComparison.Ordinal))
                    line.LineType = LineType.Sound;
            }
            var off = this.Values["OFF"];
            // Written on every line, so Off is false whenever the flag is absent.
            line.Off = !string.IsNullOrEmpty(off);
        }

        private void ParseIntonation(LineContent line)
        {
            var intonation = this.Values["INTONATION"];
            if (string.IsNullOrEmpty(intonation))
                return;
            // All brackets are removed, so "[calm]" is stored as "calm".
            intonation = intonation.Replace("[", string.Empty);
            intonation = intonation.Replace("]", string.Empty);
            line.Intonation = intonation;
        }

        /// <summary>
        /// Unknown speaker ids are created and added to the project's speakers.
        /// </summary>
        private Speaker GetSpeaker(string id)
        {
            // A known id returns the existing speaker. Only a missing one falls through to
            // creation.
            var speaker = this.Speakers.Find(id);
            if (speaker != null) return speaker;
            speaker = Speaker.Create();
            speaker.Id = id;
            this.Speakers.Add(speaker);
            return speaker;
        }
    }
}

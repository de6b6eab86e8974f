using Norvovex.Components.Playing.Lan.Json;
using Norvovex.Playback;
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Norvovex.Json
{
    sealed class TextCueSerializer : CueSerializer
    {
        private const string FMT = "{{\"html\":{0}}}";

        public TextCueSerializer(Cue cue) : base(cue) { }

        protected override void OnInitProps()
        {
        }

        protected override string OnSerializeContent(Content content)
        {
            var textContent = (TextContent)content;
            // The markup becomes a JSON string literal, its quotes, backslashes and control
            // characters escaped. Actions other than Play send the empty markup instead.
            string html = (Action == PlaybackAction.Play ? textContent.Html
                : TextContent.EmptyHtml);
            html = Escape(html);
            return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                FMT, Newtonsoft.Json.JsonConvert.ToString(html));
        }

        string Escape(string html)
        {
            // Apostrophes become HTML entities, so the payload never holds a raw single quote.
            return Regex.Replace(html, @"'", "&#39;");
        }

    }
}

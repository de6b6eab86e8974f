/*
 * An immutable pairing of a language and a media type, serialized into a small JSON object for the
 * announcement's service list.
 */
using System;
using System.Globalization;

namespace Norvovex.Components.Playing.Lan {
    public sealed class Service {

        const string FORMAT = "{{\"language\":\"{0}\",\"type\":\"{1}\"}}";
        
        readonly Language language;
        readonly MediaType mediaType;

        public Language Language { get { return this.language; } }
        public MediaType MediaType { get { return this.mediaType; } }

        public Service(Language language, MediaType mediaType) {
            this.language = language;
            this.mediaType = mediaType;
        }

        /// <summary>
        /// The language is written as its two-letter ISO code and the type as the lowercased enum
        /// name, so English AudioCapture becomes {"language":"en","type":"audiocapture"}.
        /// </summary>
        public string ToJson() {
            return string.Format(CultureInfo.InvariantCulture, FORMAT, 
                language.Culture.TwoLetterISOLanguageName,
                mediaType.ToString().ToLowerInvariant());
        }
    }
}

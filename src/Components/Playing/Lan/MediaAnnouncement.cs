namespace Norvovex.Components.Playing.Lan {
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Text;

	/// <summary>
	/// Builds, per project language, the list of audio cue file paths, e.g.
	/// [{"language":"es","files":["path1","path2"]}]. Paths are JSON strings; the language code is
	/// inserted verbatim.
	/// </summary>
	internal sealed class MediaAnnouncement {

		private const string FORMAT_JSON = @"[{0}]";
		private const string FORMAT_FILES = @"{{""language"":""{0}"",""files"":[{1}]}}";
		private readonly Project project;

		public MediaAnnouncement(Project project) {
			this.project = project;
		}

		public string ToJson() {
            List<string> list = new List<string>();
            List<AudioCue> cues = project.Track.OfType<AudioCue>().ToList();

            foreach (var language in project.Languages) {
                // 1. Get paths to audio
                List<string> strings = cues.Select(cue => (AudioContent)cue.GetContent(language)).Where(c => c.Location != null).Select(c => Newtonsoft.Json.JsonConvert.ToString(c.Location.AbsolutePath)).ToList();
                // 2. Build a language definition
                string desc = string.Format(CultureInfo.InvariantCulture, FORMAT_FILES, language.Culture.TwoLetterISOLanguageName,
                    Merge(strings));
                list.Add(desc);
            }
			// 3. Build whole thing
			return string.Format(CultureInfo.InvariantCulture, FORMAT_JSON, Merge(list));
		}

		/// <summary>
		/// Joins with commas and no trailing separator; an empty list yields an empty string, so an
		/// empty array stays valid as "[]".
		/// </summary>
		private string Merge(List<string> strings) {
			StringBuilder builder = new StringBuilder("");

			string s = strings.FirstOrDefault();
			if (s == null) {
				return builder.ToString();
			}

			builder.Append(s);
			for (int i = 1; i < strings.Count; ++i) {
				builder.Append(",");
				builder.Append(strings[i]);
			}

			return builder.ToString();
		}
	}
}

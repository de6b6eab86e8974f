using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Norvovex
{
	/// <summary>
	/// Represents a <see cref="Track"/> of <see cref="Cue"/>s that is either an input for
	/// further processing or a product of generating subtitles/captions.
	/// </summary>
	public sealed class Track : IList<Cue>
	{
		#region CONST

		/// <summary>The XML tag for this type used for (de)serialization.</summary>
		internal const string XML = "Track";

		#endregion

		#region FIELDS

		/// <summary>The analyzer for computing basic descriptive statistics of the track.</summary>
		private readonly IAnalyzer analyzer;

		/// <summary>The set of cues held in this track.</summary>
		private readonly List<Cue> items;

		#endregion

		#region EVENTS
		
		/// <summary>Event raised when a new cue is added to this track.</summary>
		public event EventHandler<StateEventArgs> ItemAdded;

		/// <summary>Event raised when a cue is removed from this track.</summary>
		public event EventHandler<StateEventArgs> ItemRemoved;

		/// <summary>Event raised when a cue has changed its state.</summary>
		public event EventHandler<StateEventArgs> ItemStateChanged;

		#endregion

		#region PROPERTIES

		public Cue this[int index] { get { return items[index]; } set { this.RemoveAt(index); this.Insert(index, value); } }
		public int Count { get { return items.Count; } }
		public bool IsReadOnly { get { return false; } }

		/// <summary>Gets the analyzer for computing basic descriptive statistics of the track.</summary>
		public IAnalyzer Analyzer { get { return analyzer; } }

		/// <summary>
		/// Gets the (zero-based) index of the last item of the track, which is strictly longer
		/// than 0 milliseconds for both audio and text cues, or -1 if all cues are empty.
		/// </summary>
		public int LastPlayable { get {

			// The value is the cue's own Index property, not its position in this list.
			// Zero-duration cues are skipped, so trailing empty cues never count.
			Cue last = items.Where(cue => cue.Duration != 0).LastOrDefault();
			if (last == null) {
				return -1;
			} else {
				return last.Index;
			}
		} }

		#endregion

		#region LIFECYCLE

		/// <summary>
		/// Initializes a new empty instance of the <see cref="Track"/> class.
		/// </summary>
		internal Track()
		{
			this.analyzer = new AnalyzerImpl(this);
			this.items = new List<Cue>();
		}

		#endregion

		#region Analyzer Implementation

		/// <summary>Basic analyzer of tracks.</summary>
		private class AnalyzerImpl : IAnalyzer
		{
			private readonly Track track;
			private Language language;

			//Text/Caption stats
			private readonly Dictionary<string, int> speakerLines; //speaker -> line count
			private int captionCount;
			private int lineCount;
			private double lineMeanLength;
			private double lineDevLength;
			private int lineMinLength;
			private int lineMaxLength;
			private double lineLengthSum;
			private double lineSquareSum;

			//Audio/Transcription stats
			private AudioCue audioPrv;
			private int audioCount;
			private double audioDuration;
			private double audioMeanDuration;
			private double audioDevDuration;
			private double audioMinDuration;
			private double audioMaxDuration;
			private double audioMeanDelta;
			private double audioSquareSum;
			private double audioDeltaSum;

			/// <summary>
			/// Initializes a new instance of the <see cref="AnalyzerImpl"/> class.
			/// </summary>
			public AnalyzerImpl(Track track)
			{
				this.speakerLines = new Dictionary<string, int>();
				this.track = track;
				this.Reset();
			}

			/// <summary>Performs the analysis on the track.</summary>
			public void Analyze(Language lang)
			{
				this.language = lang;
				// Every statistic is reset before the pass, so calling Analyze again recomputes
				// from scratch instead of adding to earlier results.
				this.Reset();

				//Compute the sums as an introspection that will be used to compute
				//the final mean and variance a posteriori
				foreach (Cue cue in track) {
					// Both type checks run independently. Audio statistics see only AudioCue items
					// and caption statistics see only TextCue items.
					if (cue is AudioCue) {
						this.ProcessAudioCue(cue as AudioCue);
					}
					if (cue is TextCue) {
						this.ProcessTextCue(cue as TextCue);
					}
				}

				//Compute the mean, dev, and delta for each measurable stat
				this.ComputeAudioStats();
				this.ComputeCaptionStats();
			}

			/// <summary>Returns a human friendly report.</summary>
			public string GetReport()
			{
				// The caption section comes first, followed by the audio section, each ending with
				// a blank line.
				StringBuilder sb = new StringBuilder();

				sb.AppendLine(this.GetCaptionReport());
				sb.AppendLine(this.GetAudioReport());

				return sb.ToString();
			}

			private void Reset()
			{
				this.speakerLines.Clear();
				this.captionCount = 0;
				this.lineCount = 0;
				this.lineMeanLength = 0;
				this.lineDevLength = 0;
				// Min starts at Int32.MaxValue and max at Int32.MinValue, so the first measured
				// line replaces both.
				this.lineMinLength = Int32.MaxValue;
				this.lineMaxLength = Int32.MinValue;
				this.lineLengthSum = 0;
				this.lineSquareSum = 0;

				this.audioPrv = null;
				this.audioCount = 0;
				this.audioDuration = 0;
				this.audioMeanDuration = 0;
				this.audioDevDuration = 0;
				// The same integer sentinels are stored in doubles, so the first audio duration
				// replaces both.
				this.audioMinDuration = Int32.MaxValue;
				this.audioMaxDuration = Int32.MinValue;
				this.audioMeanDelta = 0;
				this.audioSquareSum = 0;
				this.audioDeltaSum = 0;
			}

			private void ProcessTextCue(TextCue cue)
			{
				this.captionCount += 1;
				this.lineCount += cue.Count;

				//Compute lines count and length per speaker
				TextContent content = (TextContent) cue.GetContent(this.language);
				for (int i=0; i<cue.Count; i++) {
					string speakerId = cue[i].Speaker.Id;
					int length = content[i].FullLength;
					this.lineLengthSum += length;
					// A line of length 40 adds 40 to the sum and 1600 to the square sum. Both sums
					// feed the mean and deviation computed afterwards.
					this.lineSquareSum += length * length;

					if (length < this.lineMinLength) {
						this.lineMinLength = length;
					}
					if (length > this.lineMaxLength) {
						this.lineMaxLength = length;
					}

					// The first line seen from a speaker creates that speaker's entry with zero,
					// and the line is then counted on it.
					if (!this.speakerLines.ContainsKey(speakerId)) {
						this.speakerLines.Add(speakerId, 0);
					}
					int count = this.speakerLines[speakerId];
					this.speakerLines[speakerId] = count + 1;
				}
			}

			private void ComputeCaptionStats()
			{
				// With no lines there is nothing to measure: the stats stay at zero.
				if (this.lineCount == 0) {
					this.lineMinLength = 0;
					this.lineMaxLength = 0;
					return;
				}

				//lenMean=sum/count
				this.lineMeanLength = this.lineLengthSum / this.lineCount;
				
				//lenDev=sqrt(squareSum/count - lenMean^2)
				double meanOfSquares = this.lineSquareSum / this.lineCount;
				double squaredMean = Math.Pow(this.lineMeanLength, 2);
				this.lineDevLength = Math.Sqrt(meanOfSquares - squaredMean);
			}

			private string GetCaptionReport()
			{
				StringBuilder sb = new StringBuilder();

				string format = Properties.Resources.Track_CaptionCount_Format;
				sb.AppendLine(String.Format(format, captionCount));
				sb.AppendLine();

				format = Properties.Resources.Track_LineCount_Format;
				sb.AppendLine(String.Format(format, this.lineCount));

				format = Properties.Resources.Track_LineMeanLength_Format;
				sb.AppendLine(String.Format(format, this.lineMeanLength));

				format = Properties.Resources.Track_LineMinLength_Format;
				sb.AppendLine(String.Format(format, this.lineMinLength));
			
				format = Properties.Resources.Track_LineMaxLength_Format;
				sb.AppendLine(String.Format(format, this.lineMaxLength));

				format = Properties.Resources.Track_LineDevLength_Format;
				sb.AppendLine(String.Format(format, this.lineDevLength));
				sb.AppendLine();

				format = Properties.Resources.Track_SpeakerCount_Format;
				sb.AppendLine(String.Format(format, this.speakerLines.Count));
				sb.AppendLine();

				sb.AppendLine(Properties.Resources.Track_SpeakerTableBorder);
				sb.AppendLine(Properties.Resources.Track_SpeakerTableHeader);
				sb.AppendLine(Properties.Resources.Track_SpeakerTableBorder);

				format = Properties.Resources.Track_SpeakerTableRow_Format;
				foreach (KeyValuePair<string, int> p in this.speakerLines) {
					string speakerId = p.Key;
					int lineCount = p.Value;
					// The share is taken over all lines of the track. A speaker with 3 of 12 lines
					// shows as 25.000.
					double percent = (100.0 * lineCount) / this.lineCount;
					sb.AppendLine(String.Format(format,
						FormatId(speakerId), FormatCount(lineCount), FormatPercent(percent)));
				}
				sb.AppendLine(Properties.Resources.Track_SpeakerTableBorder);

				return sb.ToString();
			}

			private void ProcessAudioCue(AudioCue cue)
			{
				this.audioCount += 1;
				long dur = cue.Duration;
				this.audioDuration += dur;
				// Duration is a long, so the square is computed in long arithmetic before it is
				// added to the double sum.
				this.audioSquareSum += dur * dur;

				if (dur < this.audioMinDuration) {
					this.audioMinDuration = dur;
				}
				if (dur > this.audioMaxDuration) {
					this.audioMaxDuration = dur;
				}
				
				if (this.audioPrv != null) {
					// The gap is measured between start times of consecutive audio cues in track
					// order. Text cues in between do not break the chain.
					this.audioDeltaSum += cue.Start - this.audioPrv.Start;
				}
				
				// The current cue becomes the reference for the next audio cue's gap.
				this.audioPrv = cue;
			}

			private void ComputeAudioStats()
			{
				// With no audio cues there is nothing to measure: the stats stay at zero.
				if (this.audioCount == 0) {
					this.audioMinDuration = 0;
					this.audioMaxDuration = 0;
					return;
				}

				//durMean=sum/count
				this.audioMeanDuration = this.audioDuration / this.audioCount;
				
				//durDelta=sum/(count-1), the gaps between consecutive cues
				this.audioMeanDelta = this.audioCount > 1 ? this.audioDeltaSum / (this.audioCount - 1) : 0;

				//durDev=sqrt(squareSum/count - durMean^2)
				double meanOfSquares = this.audioSquareSum / this.audioCount;
				double squaredMean = Math.Pow(this.audioMeanDuration, 2);
				// This uses the same population-deviation form as the caption statistics, applied
				// to durations.
				this.audioDevDuration = Math.Sqrt(meanOfSquares - squaredMean);
			}

			private string GetAudioReport()
			{
				StringBuilder sb = new StringBuilder();

				string format = Properties.Resources.Track_AudioCount_Format;
				sb.AppendLine(String.Format(format, audioCount));

				format = Properties.Resources.Track_AudioTotalDuration_Format;
				sb.AppendLine(String.Format(format, FormatTime(this.audioDuration)));
				
				format = Properties.Resources.Track_AudioMeanDuration_Format;
				sb.AppendLine(String.Format(format, FormatTime(this.audioMeanDuration)));

				format = Properties.Resources.Track_AudioDevDuration_Format;
				sb.AppendLine(String.Format(format, FormatTime(this.audioDevDuration)));

				format = Properties.Resources.Track_AudioMinDuration_Format;
				sb.AppendLine(String.Format(format, FormatTime(this.audioMinDuration)));

				format = Properties.Resources.Track_AudioMaxDuration_Format;
				sb.AppendLine(String.Format(format, FormatTime(this.audioMaxDuration)));
				sb.AppendLine();
				
				format = Properties.Resources.Track_AudioDelta_Format;
				sb.AppendLine(String.Format(format, FormatTime(this.audioMeanDelta)));

				return sb.ToString();
			}

			private static string FormatId(string id)
			{
				// A leading space is added and the result is padded to 19 characters so the
				// speaker column lines up with the table border resources.
				return (" " + id).PadRight(19);
			}

			private static string FormatCount(double count)
			{
				// Trailing spaces and left padding to 11 characters right-align the count under
				// its column header.
				return (String.Format("{0}     ", count)).PadLeft(11);
			}

			private static string FormatPercent(double percent)
			{
				return (String.Format("{0:0.000}  ", percent)).PadLeft(11);
			}

			private static string FormatTime(double time)
			{
				// Times are kept in milliseconds and shown as seconds with three decimals. For
				// example, 1500 becomes "   1.500" after padding to 8 characters.
				return String.Format("{0:0.000}", time / 1000.0).PadLeft(8);
			}
		}

		#endregion

		#region ENUMERATOR METHODS

		IEnumerator IEnumerable.GetEnumerator()
		{
			return items.GetEnumerator();
		}

		public IEnumerator<Cue> GetEnumerator()
		{
			return items.GetEnumerator();
		}

		#endregion

		#region ACCESS METHODS

		public void Add(Cue item)
		{
			this.items.Add(item);
			this.Suscribe(item);

			// The position is looked up after the cue is appended. It is passed to ItemAdded so
			// listeners see where the new cue sits.
			int index = IndexOf(item);
			this.OnItemAdded(item, index);
		}

		public bool Contains(Cue item)
		{
			return this.items.Contains(item);
		}

		public bool Remove(Cue item)
		{
    		// The index is read before removal, because once the cue is gone IndexOf returns -1
    		// and the ItemRemoved event would lose the position it held.
    		int index = IndexOf(item);
			bool result = items.Remove(item);

			if (result) {
				this.Unsuscribe(item);
				this.OnItemRemoved(item, index);
			}
			
			return result;
		}

		public void Clear()
		{
			foreach (Cue item in items) {
				this.Unsuscribe(item);
			}
			this.items.Clear();
		}

		// for completeness
		public void CopyTo(Cue[] array, int arrayIndex)
		{
			this.items.CopyTo(array, arrayIndex);
		}

		public int IndexOf(Cue item)
		{
    		return items.IndexOf(item);
		}

		public void Insert(int index, Cue item)
		{
		    // Insert reports the index given by the caller rather than looking it up, so the event
		    // carries exactly the slot the cue was placed in.
		    items.Insert(index, item);
			this.Suscribe(item);
			this.OnItemAdded(item, index);
		}

		public void RemoveAt(int index)
		{
			// This goes through Remove so the cue is unsubscribed and ItemRemoved is raised, the
			// same as a direct removal.
			Cue item = this[index];
			this.Remove(item);
		}

		#endregion

		#region UTILITY METHODS

		/// <summary>Searches the track for a given term from a starting index, or returns -1.</summary>
		public int Find(int start, string term)
		{
			// The term is compiled as a regular expression pattern, so characters such as '.', '('
			// or '*' take their regex meaning and an invalid pattern throws.
			Regex regex = new Regex(term);
			// The start index is inclusive. A start at or beyond Count returns -1 without matching
			// anything.
			for (int i=start; i<this.items.Count; i++) {
				if (items[i].Match(regex)) {
					return i;
				}
			}
			return -1;
		}

		/// <summary>Searches one language of the track for a term taken as plain text, ignoring case.</summary>
		public int Find(int start, string term, Language language)
		{
			Regex regex = new Regex(Regex.Escape(term), RegexOptions.IgnoreCase);
			for (int i=Math.Max(start, 0); i<this.items.Count; i++) {
				if (items[i].Match(regex, language)) {
					return i;
				}
			}
			return -1;
		}

		/// <summary>Validates the items in this track and reports each one that is not Ok.</summary>
		public string Validate()
		{
			StringBuilder sb = new StringBuilder();
			for (int i=0; i<this.items.Count; i++) {
				// Each cue checks itself through its own validator. Whatever that validator does
				// on a failure reaches the caller directly.
				Validator validator = this.items[i].Validator;
				validator.Validate();
				if (validator.Result != ValidationResult.Ok) {
					sb.AppendLine(String.Format("{0,6}  {1,-8} {2}", i + 1, validator.Result == ValidationResult.Error ? "Error" : "Warning", validator.Message));
				}
			}
			return sb.ToString();
		}

		/// <summary>Creates the missing content of the items in this track.</summary>
		public void CreateContent(Language language)
		{
			foreach (Cue cue in this.items) {
				cue.CreateContent(language);
			}
		}

		/// <summary>Removes the content of the items in this track which belongs to the language.</summary>
		public void RemoveContent(Language language)
		{
			foreach (Cue cue in this.items) {
				cue.RemoveContent(language);
			}
		}

		#endregion
		
		#region EXECUTION METHODS

		/// <summary>Suscribes the StateChanged event handler of a given cue.</summary>
		private void Suscribe(Cue cue)
		{
			cue.StateChanged += this.Item_StateChanged;
			// Each cue holds a back-reference to the track that owns it. Subscribing and setting
			// this reference always happen together.
			cue.Track = this; //bubble us downward
		}

		/// <summary>Unsuscribes the StateChanged event handler of a given cue.</summary>
		private void Unsuscribe(Cue cue)
		{
			cue.StateChanged -= this.Item_StateChanged;
			// Clearing the back-reference together with the handler leaves a removed cue with no
			// link to this track.
			cue.Track = null; //cut the tie to us
		}

		#endregion

		#region EVENT RAISING METHODS

		/// <summary>Raises the <see cref="ItemAdded"/> event.</summary>
		private void OnItemAdded(Cue cue, int index)
		{
			// With no subscribers the event field is null, so invoking it would throw. Raising is
			// skipped instead.
			if (ItemAdded == null) {
				return;
			}
			
			StateEventArgs e = new StateEventArgs(cue, index);
			ItemAdded(this, e);
		}
		
		/// <summary>Raises the <see cref="ItemRemoved"/> event.</summary>
		private void OnItemRemoved(Cue cue, int index)
		{
			if (ItemRemoved == null) {
				return;
			}
			
			StateEventArgs e = new StateEventArgs(cue, index);
			ItemRemoved(this, e);
		}
		
		/// <summary>Raises the <see cref="ItemStateChanged"/> event.</summary>
		private void OnItemStateChanged(Cue cue, int index)
		{
			if (ItemStateChanged == null) {
				return;
			}
			
			StateEventArgs e = new StateEventArgs(cue, index);
			ItemStateChanged(this, e);
		}

		#endregion
		
		#region EVENT HANDLING METHODS

		/// <summary>Handles the <b>StateChanged</b> event of any cue in the track.</summary>
		private void Item_StateChanged(object s, EventArgs e)
		{
			Cue cue = s as Cue;
			// Senders that are not cues are ignored, so only cue state changes bubble up to track
			// listeners.
			if (cue == null) {
				return;
			}
			
			// The index is looked up when the event fires, so it reflects the cue's current
			// position after any earlier inserts or removals.
			int index = this.IndexOf(cue);

			//bubble the event to the track listeners and pass cue index as parameter
			this.OnItemStateChanged(cue, index);
		}

		#endregion
	}
}

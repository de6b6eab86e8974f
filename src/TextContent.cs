/*
 * Holds one language's text for a TextCue. It is a list of LineContent kept aligned by index with
 * the owning cue's Line list, so entry i here pairs with Owner[i], which supplies speaker, line
 * type and Off. GetFullText decorates a line's text according to its line type and speaker mode.
 * Info, the bitmap preview, the validator and HtmlBuilder all read Owner[i] alongside this[i].
 * Prepare stores HtmlBuilder.Build's result in Html, and GetPreviewHtml builds a variant sized to
 * a given height.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Xml.Linq;

namespace Norvovex
{
	public sealed class TextContent : Content, IList<LineContent>
	{
		/// <summary>
		/// TextCue inserts into and removes from this list at the same index as its own lines. Add
		/// and Insert called directly here do not change the cue's lines.
		/// </summary>
		readonly IList<LineContent> lines;
		/// <summary>
		/// The symbol placed before, and optionally after, music lines.
		/// </summary>
		const string MUSIC_PAD = "♪";
		/// <summary>
		/// The builder keeps state between calls (preview mode, height, last color, actualCue), and
		/// each Build or BuildPreview call overwrites it.
		/// </summary>
		public readonly HtmlBuilder builder;

		#region Members
		internal TextContent(Language language) :
			base(language, new ValidatorImpl())
		{
			builder = new HtmlBuilder(this);
			lines = new List<LineContent>();
		}
		#endregion

		#region Properties
		public LineContent this[int index]
		{
			get
			{
				return this.lines[index];
			}
			set
			{
				this.lines[index] = value;
			}
		}
		public int Count
		{
			get
			{
				return this.lines.Count;
			}
		}
		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}
		public override string Info
		{
			get
			{
				if (this.Count == 0)
				{
					return string.Empty;
				}

				// A speaker header is written only on the first line and whenever the speaker Id
				// changes. For speakers A, A, B the result is "A: t1\r\nt2\r\nB: t3". It uses the
				// raw FullText, not GetFullText.
				var tempLine = this.Owner[0];
				var tempSpeakerId = tempLine.Speaker.Id;
				var result = string.Format("{0}: {1}", tempSpeakerId, this[0].FullText);

				for (int i = 1; i < this.Count; i++)
				{
					tempLine = this.Owner[i];
					var tempLineHeader = string.Empty;

					if (!tempLine.Speaker.Id.Equals(tempSpeakerId))
					{
						tempSpeakerId = tempLine.Speaker.Id;
						tempLineHeader = tempSpeakerId + ": ";
					}

					var tempLineContent = string.Format("\r\n{0}{1}", tempLineHeader, this[i].FullText);

					result += tempLineContent;
				}

				return result.Trim();
			}
		}
		public override Content State
		{
			get
			{
				var state = new TextContent(this.Language);
				return this.WriteState(state);
			}
			set
			{
				var state = value as TextContent;

				if (state == null)
				{
					throw new InvalidCastException();
				}

				this.ReadState(state);
			}
		}
		public new TextCue Owner
		{
			get
			{
				return base.Owner as TextCue;
			}
			internal set
			{
				base.Owner = value;
			}
		}
		public static string EmptyHtml
		{
			get
			{
				return string.Empty;
			}
		}
		public LineContent First
		{
			get
			{
				return this.lines.FirstOrDefault();
			}
		}
		public LineContent Last
		{
			get
			{
				return this.lines.LastOrDefault();
			}
		}
		/// <summary>
		/// Html stays null until Prepare has run.
		/// </summary>
		public string Html { get; private set; }
		#endregion

		#region Methods

		#region Interface
		System.Collections.IEnumerator IEnumerable.GetEnumerator()
		{
			return this.lines.GetEnumerator();
		}
		public IEnumerator<LineContent> GetEnumerator()
		{
			return this.lines.GetEnumerator();
		}
		public void Add(LineContent line)
		{
			if (line == null)
			{
				throw new ArgumentNullException("line");
			}

			this.lines.Add(line);
		}
		public bool Contains(LineContent line)
		{
			return this.lines.Contains(line);
		}
		public bool Remove(LineContent line)
		{
			return this.lines.Remove(line);
		}
		public void Clear()
		{
			this.lines.Clear();
		}
		public void CopyTo(LineContent[] array, int arrayIndex)
		{
			this.lines.CopyTo(array, arrayIndex);
		}
		public int IndexOf(LineContent line)
		{
			return this.lines.IndexOf(line);
		}
		public void Insert(int index, LineContent line)
		{
			if (line == null)
			{
				throw new ArgumentNullException("line");
			}

			this.lines.Insert(index, line);
		}
		public void RemoveAt(int index)
		{
			// An out-of-range index throws from the indexer before anything is removed.
			var line = this.lines[index];
			this.Remove(line);
		}
		#endregion

		public override void Prepare()
		{
			this.Html = this.builder.Build();
		}
		protected override Bitmap BuildPreview()
		{
			// The bitmap is at least 780 px wide and 64 px tall. Each line is a 32-px row drawn at
			// y = 32 * i.
			var width = this.GetPreviewWidth();

			var graphicsBitmap = new Bitmap(width, 64);
			var graphics = Graphics.FromImage(graphicsBitmap);
			graphics.PageUnit = GraphicsUnit.Pixel;
			graphics.SmoothingMode = SmoothingMode.None;
			graphics.InterpolationMode = InterpolationMode.High;
			graphics.PixelOffsetMode = PixelOffsetMode.None;
			graphics.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;

			var rectangle = new Rectangle(0, 0, width, 64);
			// The black fill is made transparent by MakeTransparent(Color.Black) at the end,
			// leaving only the text visible.
			graphics.FillRectangle(Brushes.Black, rectangle);
			using (var pen = new Pen(Color.Black, 1))
				graphics.DrawRectangle(pen, rectangle);

			for (int i = 0; i < this.lines.Count; i++)
			{
				var tempStyle = this.Owner[i].Speaker.Style;
				// The row is 32 px tall and the font comes from FitFont(32), the same call
				// GetPreviewWidth uses to measure.
				var tempFont = tempStyle.FitFont(32);
				var tempText = this.GetFullText(i);
				var textWidth = graphics.MeasureString(tempText, tempFont).Width;
				var x = 0f;

				switch (this.Owner.Region.Alignment)
				{
					case TextAlignment.Left:
						x = 0;
						break;
					case TextAlignment.Center:
						// For example, a bitmap 780 wide and text 380 wide give x = 200.
						x = (width - textWidth) / 2;
						break;
					case TextAlignment.Right:
						x = width - textWidth;
						break;
				}

				var textRectangle = new RectangleF(x, 32 * i, width, 32);

				// The | operator binds tighter than ?:, so the text is italic when the font is
				// italic or the line is Off.
				var tempFontStyle = tempFont.Italic | this.Owner[i].Off ? FontStyle.Italic : FontStyle.Regular;
				var formattedFont = new Font(tempFont, tempFontStyle);

				using (var brush = new SolidBrush(tempStyle.Color))
					graphics.DrawString(tempText, formattedFont, brush, textRectangle);
				// The fonts are created on each pass and disposed on each pass.
				formattedFont.Dispose();
				tempFont.Dispose();
			}

			graphics.Flush();
			graphics.Dispose();
			graphicsBitmap.MakeTransparent(Color.Black);

			return graphicsBitmap;
		}
		int GetPreviewWidth()
		{
			using (var graphics = Graphics.FromImage(new Bitmap(1, 1)))
			{
				// Starts from the 780-px minimum, and the widest line raises it. A widest line of
				// 812.4 rounds to 812.
				var result = 780f;

				for (int i = 0; i < this.lines.Count; i++)
				{
					var tempFont = this.Owner[i].Speaker.Style.FitFont(32);
					var tempText = this.GetFullText(i);
					var tempWidth = graphics.MeasureString(tempText, tempFont).Width;

					if (tempWidth > result)
					{
						result = tempWidth;
					}
				}

				return Convert.ToInt32(result);
			}
		}
		public string GetPreviewHtml(int height)
		{
			return this.builder.BuildPreview(height);
		}
		public string GetFullText(int index)
		{
			// The line's type and speaker come from the cue, while its text comes from this
			// content's entry at the same index.
			var line = this.Owner[index];
			var tempLine = this[index];

			switch (line.LineType)
			{
				case LineType.Speech:
					return GetFullTextInSpeech(line, tempLine.FullText);
				case LineType.Music:
					return GetFullTextInMusic(line, tempLine.FullText);
				case LineType.Sound:
					return GetFullTextInSound(tempLine.FullText);
				default:
					break;
			}

			// Line types other than speech, music and sound get the raw text.
			return tempLine.FullText;
		}

		static string GetFullTextInSpeech(Line line, string text)
		{
			// With text "Hi" and speaker short name "AN", Short mode gives "(AN) Hi", or "(Id -
			// AN) Hi" when NeedLongSpeakerId is set. Label gives "(Id) Hi" and Dash gives "- Hi".
			// Other modes leave the text unchanged. Short and Label apply only when
			// NeedShortSpeakerId is set, and Dash only when NeedDash is set.
			var result = text;

			var tempMode = line.Speaker.Mode;
			var tempShort = line.NeedShortSpeakerId;
			var tempDash = line.NeedDash;
			var tempSpeakerId = line.Speaker.Id;
			var tempSpeakerShort = line.Speaker.Short;

			switch (tempMode)
			{
				case SpeakingMode.Short:
					if (tempShort)
					{
						result = line.NeedLongSpeakerId ?
							string.Format("({0} - {1}) {2}", tempSpeakerId, tempSpeakerShort, result) :
							string.Format("({0}) {1}", tempSpeakerShort, result);
					}
					break;
				case SpeakingMode.Label:
					if (tempShort)
					{
						result = string.Format("({0}) {1}", tempSpeakerId, result);
					}
					break;

				case SpeakingMode.Dash:
					if (tempDash)
					{
						result = string.Format("- {0}", result);
					}
					break;
			}

			return result;
		}
		static string GetFullTextInMusic(Line line, string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return string.Empty;
			}

			// "la la" becomes "♪ la la", or "♪ la la ♪" with a closing pad. The result is then
			// passed through the speech decoration.
			var result = string.Format("{0} {1}", TextContent.MUSIC_PAD, text);

			if (line.NeedClosingPad)
			{
				result = string.Format("{0} {1}", result, TextContent.MUSIC_PAD);
			}

			return GetFullTextInSpeech(line, result);
		}
		static string GetFullTextInSound(string text)
		{
			// "door" becomes "(door)", and empty text stays empty.
			return string.IsNullOrEmpty(text) ?
				string.Empty : string.Format("({0})", text);
		}
		#endregion

		void ReadState(TextContent state)
		{
			// Replaces all lines with each source element's State before the base class reads its
			// part.
			this.lines.Clear();

			foreach (var line in state.lines)
			{
				this.lines.Add(line.State);
			}

			base.ReadState(state);
		}
		TextContent WriteState(TextContent state)
		{
			// The base copies its shared state first; a result that is not a TextContent gives
			// null.
			state = base.WriteState(state) as TextContent;
			if (state == null) return null;

			state.lines.Clear();

			foreach (var line in this.lines)
			{
				state.lines.Add(line.State);
			}

			return state;
		}

		#region Nested types
		class ValidatorImpl : Validator
		{
			protected override void OnValidate()
			{
				// Length is checked before width. The first failure sets Result, Value and
				// Message, and the remaining check is skipped.
				if (!ValidateLength()) return;

				if (!ValidateWidth()) return;

				this.Result = ValidationResult.Ok;
				this.Message = string.Empty;
			}
			bool ValidateLength()
			{
				var target = (TextContent)this.Target;

				var maxlength = target.Owner.Region.MaxLength;

				for (int i = 0; i < target.lines.Count; i++)
				{
					var tempLength = target.lines[i].FullText.Length;

					if (tempLength > maxlength)
					{
						this.Result = ValidationResult.Error;
						this.Value = tempLength;
						this.Message = String.Format(Properties.Resources.Caption_Line_Format, i + 1, Properties.Resources.Caption_Text_Overflow);
						return false;
					}
				}

				return true;
			}
			bool ValidateWidth()
			{
				var target = (TextContent)this.Target;

				var owner = target.Owner;
				var region = owner.Region;

				// Starts at the region width, so only lines wider than the region raise it. With
				// width 600 and lines measuring 620 and 650, the 650 line is reported, truncated
				// to an int.
				var maxWidth = region.Width;
				var maxWidthIndex = -1;

				for (int i = 0; i < target.lines.Count; i++)
				{
					var tempLine = target.lines[i];

					var tempSpeaker = owner[i].Speaker;
					// Chooses the style and font the same way BuildStyle does. Main mode uses
					// MainStyle, and UseAdjust fits the font to the line spacing for the cue's
					// line count.
					var tempStyle = tempSpeaker.Mode == SpeakingMode.Main ?
						tempSpeaker.MainStyle : tempSpeaker.SideStyle;

					var tempFont = region.UseAdjust ?
						tempStyle.FitFont(region.GetLineSpacing(owner.Count)) : tempStyle.Font;
					var tempText = tempLine.FullText;
					
					var tempWidth = 0f;
					using (var tempPreviewbitmap = new Bitmap(1, 1))
					{
						using (var tempGraphics = Graphics.FromImage(tempPreviewbitmap))
						{
							tempGraphics.PageUnit = GraphicsUnit.Pixel;
							tempWidth = tempGraphics.MeasureString(tempText, tempFont).Width;
						}
					}

					if (tempWidth > maxWidth)
					{
						maxWidth = (int)tempWidth;
						maxWidthIndex = i;
					}
				}

				if (maxWidthIndex > -1)
				{
					this.Result = ValidationResult.Error;
					this.Value = maxWidth;
					var temp = String.Format(Properties.Resources.Caption_Width_Overflow_Format,
						maxWidth, region.Width);
					this.Message = String.Format(Properties.Resources.Caption_Line_Format,
						maxWidthIndex + 1, temp);
					return false;
				}
				return true;
			}
		}
		public class HtmlBuilder
		{
			#region Fields
			const string P_FMT = "<p style=\"{0}\">{1}</p>";
			const string SPAN_FMT = "<span style=\"{0}\">{1}<br></span>";

			readonly TextContent content;

			bool preview;
			int previewHeight;
			/// <summary>
			/// Only BuildStyle sets this, as "#RRGGBB". BuildSpans reads it right after BuildSpan,
			/// so each Linea gets the color of its own line.
			/// </summary>
			string mercurioFormatColor;
			/// <summary>
			/// Replaced at the end of each BuildSpans; inside that method a local of the same name
			/// is built first.
			/// </summary>
			public XElement actualCue;
			string actualCueSpeaker;
			#endregion

			#region Members
			public HtmlBuilder(TextContent content)
			{
				this.content = content;
			}

			public string Build()
			{
				// Clearing the preview flag makes BuildSpan use BuildStyle rather than
				// BuildPreviewStyle.
				this.preview = false;
				var tempAlignment = BuildAlignment();
				var tempSpans = BuildSpans();
				return string.Format(P_FMT, tempAlignment, tempSpans);
			}
			string BuildSpans()
			{
				var result = string.Empty;
				// Builds a "Paso" element with one "Linea" child per line, holding the decorated
				// text. SetAttributeValue replaces existing attributes, so indice and retardo each
				// appear only once.
				XElement actualCue = new XElement(XName.Get("Paso"));
				for (int i = 0; i < content.Count; i++)
				{
					var tempText = content.GetFullText(i);
					var tempSpan = BuildSpan(i, tempText);
					result += tempSpan;

					actualCue.SetAttributeValue(XName.Get("indice"), "");
					actualCue.SetAttributeValue(XName.Get("retardo"), "");
					XElement lineaActual = new XElement(XName.Get("Linea"));
					lineaActual.SetAttributeValue(XName.Get("personaje"),"");
					// This must follow BuildSpan, which has just set the color for line i.
					lineaActual.SetAttributeValue(XName.Get("color"),this.mercurioFormatColor);
					lineaActual.Value = tempText;
					actualCue.Add(lineaActual);
				}

				this.actualCue = actualCue;
				return result;
			}
			string BuildSpan(int index, string text)
			{
				var tempStyle = this.preview ?
					this.BuildPreviewStyle(index) : this.BuildStyle(index);

				return string.Format(SPAN_FMT, tempStyle, text);
			}
			string BuildStyle(int index)
			{
				if (index >= this.content.Count)
				{
					throw new ArgumentException("Index out of range", "index");
				}

				var region = this.content.Owner.Region;
				// The line spacing is the region's spacing for the current line count, and it is
				// used only when UseAdjust is set.
				var yspacing = region.GetLineSpacing(this.content.Count);

				var line = this.content.Owner[index];
				var speaker = line.Speaker;
				var style = speaker.Mode == SpeakingMode.Main ?
					speaker.MainStyle : speaker.SideStyle;
				var font = region.UseAdjust ?
					style.FitFont(yspacing) : style.Font;

				var fontWeight = font.Bold ? "bold" : "normal";
				var fontStyle = line.Off || font.Italic ? "italic" : "normal";
				var fontName = font.FontFamily.Name;
				var color = style.Color;
				// The size is rounded to whole pixels, so 23.6 becomes 24.
				var fontSize = Convert.ToInt32(font.Size);
				var fontColor = String.Format("rgb({0},{1},{2})", color.R, color.G, color.B);
				var mercurioColor = Color.FromArgb(color.R, color.G, color.B);
				// The bytes are joined in red, green, blue order, so R=255, G=128, B=0 gives
				// "#FF8000".
				var strRed = mercurioColor.R.ToString("X2");
				var strBlue = mercurioColor.B.ToString("X2");
				var strGreen = mercurioColor.G.ToString("X2");
				this.mercurioFormatColor = String.Concat(strRed,strGreen,strBlue);

				// mercurio format color
				this.mercurioFormatColor = "#" + this.mercurioFormatColor;

				return string.Format(
					"font-style:{0}; font-weight:{1}; font-size:{2}px; font-family:{3}; color:{4};",
					fontStyle,
					fontWeight,
					fontSize,
					fontName, fontColor);
			}
			string BuildAlignment()
			{
				switch (this.content.Owner.Region.Alignment)
				{
					case TextAlignment.Left:
						return "text-align: left;";
					case TextAlignment.Center:
						return "text-align: center;";
					case TextAlignment.Right:
						return "text-align: right;";
				}

				// An alignment not listed above yields an empty style.
				return string.Empty;
			}

			public string BuildPreview(int height)
			{
				this.preview = true;
				// The preview flag stays set until the next Build call.
				this.previewHeight = height;
				var tempAlignment = this.BuildAlignment();
				var tempSpans = BuildSpans();
				return string.Format(P_FMT, tempAlignment, tempSpans);
			}
			string BuildPreviewStyle(int index)
			{
				if (index >= this.content.Count)
					throw new ArgumentException("Index out of range", "index");

				// A height of 100 with 3 lines gives floor(96 / 3) = 32. The preview always fits
				// the font, whatever UseAdjust is set to.
				var yspacing = (float)Math.Floor((double)(this.previewHeight - 4) /
					(double)this.content.Count);

				var line = this.content.Owner[index];
				var speaker = line.Speaker;
				var style = speaker.Mode == SpeakingMode.Main ?
					speaker.MainStyle : speaker.SideStyle;
				var font = style.FitFont(yspacing);

				var fontWeight = font.Bold ? "bold" : "normal";
				var fontStyle = line.Off || font.Italic ? "italic" : "normal";
				var fontName = font.FontFamily.Name;
				var color = style.Color;
				var fontSize = Convert.ToInt32(font.Size);
				var fontColor = String.Format("rgb({0},{1},{2})", color.R, color.G, color.B);

				return string.Format(
					"font-style:{0}; font-weight:{1}; font-size:{2}px; font-family:{3}; color:{4};",
					fontStyle,
					fontWeight,
					fontSize,
					fontName, fontColor);
			}
			#endregion
		}
		#endregion
	}
}

using System;
using System.Drawing;
using System.Windows.Forms;

namespace Norvovex.Components.Playing.View
{
	/// <summary>
	/// The text area of one region in a display window. It shows one caption at a time, its lines
	/// drawn in the speakers' styles as the region's alignment and size say, and tells the
	/// forwarders what is shown and what is taken away.
	/// </summary>
	public class TextRegionControl : Control
	{
		/// <summary>
		/// Raised with each caption shown.
		/// </summary>
		public static Action<TextContent> onTextContentSetCallback;

		/// <summary>
		/// Raised with the index of the cue whose caption is taken away.
		/// </summary>
		public static Action<int> onTextContentRemovedCallback;

		public static Action<ImageContent> onImageContentSetCallback;

		public static Action onImageContentRemovedCallback;

		readonly Region region;
		volatile TextContent content;
		bool showOutline;

		public TextRegionControl(Region region)
		{
			if (region == null)
				throw new ArgumentNullException("region");

			this.region = region;

			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
				ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			this.ApplyRegionBounds();

			this.region.StateChanged += this.Region_StateChanged;
		}

		/// <summary>
		/// Draws the region's outline and id, so the areas can be placed while nothing is shown.
		/// </summary>
		public bool ShowOutline
		{
			get { return this.showOutline; }
			set
			{
				this.showOutline = value;
				this.Redraw();
			}
		}

		/// <summary>
		/// Players call this from their own threads; the drawing is handed to the window's thread.
		/// </summary>
		public void SetContent(TextContent content)
		{
			this.content = content;
			this.Redraw();

			if (onTextContentSetCallback != null)
				onTextContentSetCallback(content);
		}

		public void RemoveContent()
		{
			var removed = this.content;
			this.content = null;
			this.Redraw();

			if (removed != null && onTextContentRemovedCallback != null)
				onTextContentRemovedCallback(removed.Owner.Index);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			var g = e.Graphics;
			var shown = this.content;

			if (shown != null)
				this.DrawLines(g, shown);

			if (this.showOutline)
			{
				ControlPaint.DrawBorder(g, this.ClientRectangle, Color.Gray, ButtonBorderStyle.Dashed);
				TextRenderer.DrawText(g, this.region.Id, this.Font, new Point(2, 2), Color.Gray);
			}
		}

		/// <summary>
		/// One line under the other, each in its speaker's style: the region's fitted font when it
		/// adjusts, italic when the line is off, aligned as the region says.
		/// </summary>
		void DrawLines(Graphics g, TextContent shown)
		{
			var cue = shown.Owner;
			var spacing = this.region.GetLineSpacing(shown.Count);
			var y = 0f;

			using (var format = new StringFormat(StringFormatFlags.NoWrap))
			{
				switch (this.region.Alignment)
				{
					case TextAlignment.Center:
						format.Alignment = StringAlignment.Center;
						break;
					case TextAlignment.Right:
						format.Alignment = StringAlignment.Far;
						break;
					default:
						format.Alignment = StringAlignment.Near;
						break;
				}

				for (int i = 0; i < shown.Count; i++)
				{
					var line = cue[i];
					var style = line.Speaker.Style;
					var font = this.region.UseAdjust ? style.FitFont(spacing) : style.Font;
					var fontStyle = line.Off ? font.Style | FontStyle.Italic : font.Style;

					using (var lineFont = new Font(font, fontStyle))
					using (var brush = new SolidBrush(style.Color))
					{
						var height = this.region.UseAdjust ? spacing : lineFont.GetHeight(g);
						g.DrawString(shown.GetFullText(i), lineFont, brush, new RectangleF(0, y, this.Width, height), format);
						y += height;
					}

					if (font != style.Font)
						font.Dispose();
				}
			}
		}

		void Redraw()
		{
			if (this.IsDisposed || !this.IsHandleCreated)
				return;

			if (this.InvokeRequired)
				this.BeginInvoke(new Action(this.Invalidate));
			else
				this.Invalidate();
		}

		void ApplyRegionBounds()
		{
			this.SetBounds(this.region.Left, this.region.Top, this.region.Width, this.region.Height);
		}

		void Region_StateChanged(object s, StateEventArgs e)
		{
			this.ApplyRegionBounds();
			this.Invalidate();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				this.region.StateChanged -= this.Region_StateChanged;
			base.Dispose(disposing);
		}
	}
}

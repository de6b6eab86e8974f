/*
 * Holds a named text style made of a color and a font, white 14-pixel Arial unless changed. The
 * Color and Font setters each raise their own change event, while ReadState and WriteState copy
 * the same two values for State snapshots without raising any. A snapshot shares the Font object
 * with the live style. FitFont derives a font whose line height matches a given spacing, such as
 * the value Region.GetLineSpacing returns.
 */
namespace Norvovex
{
    using System;
    using System.Drawing;
    using System.Drawing.Text;

    public sealed class Style : Groupable
    {
        internal const string TagXml = "Style";
        internal const string TagRed = "red";
        internal const string TagGreen = "green";
        internal const string TagBlue = "blue";
        internal const string TagFontname = "name";
        internal const string TagFontsize = "size";
        internal const string TagBold = "bold";
        internal const string TagItalic = "italic";
        public const string TagColor = "color";
        public const string TagFont = "font";

        private Color color;
        private Font font;

        internal Style()
            : base(new GroupableValidator())
        {
            this.color = Color.White;
				// The size is given in pixels, so it does not depend on screen resolution.
				this.font = new Font("Arial", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
        }

        public override Groupable State
        {
            get 
            {
                Style target = new Style();
                return this.WriteState(target);
            }
            set
            {
                Style target = value as Style;
                if (target == null)
                {
                    throw new InvalidCastException();
                }
                this.ReadState(target);
            }
        }

        public Color Color
        {
            get
            {
                return this.color;
            }
            set
            {
                this.color = value;
                this.OnColorChange();
            }
        }

        public Font Font
        {
            get
            {
                return this.font;
            }
            set
            {
                this.font = value;
                this.OnFontChanged();
            }
        }

        public event EventHandler<EventArgs> ColorChanged;
        public event EventHandler<EventArgs> FontChanged;
        
        public override void SetProperty(string name, object value)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }
            switch (name.ToLowerInvariant())
            {
                case "color":
                    // Unboxing cast: only a Color works; null or any other type throws.
                    this.Color = (Color)value;
                    return;

                case "font":
                    // A reference cast, so a null value is accepted and stores a null font, while
                    // a non-Font throws InvalidCastException.
                    this.Font = (Font)value;
                    return;
            }
            base.SetProperty(name, value);
        }

        public override object GetProperty(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }
            switch (name.ToLowerInvariant())
            {
                case "color":
                    return this.Color;

                case "font":
                    return this.Font;
            }
            return base.GetProperty(name);
        }

        public override string ToString()
        {
            return base.Id;
        }

        public static Style Create()
        {
            string newId = Norvovex.Properties.Resources.Style_Id_Default;
            StyleGroup styles = ProjectManager.Instance.Project.Styles;
            if (styles.Count > 0)
            {
                newId = styles.GetNewId(Norvovex.Properties.Resources.Style_Id_Format);
            }
            return new Style { Id = newId };
        }
        
        public Font FitFont(float lineSpacing)
        {
            Font font = this.font;
            // Converts a wanted line spacing into an em size from the family's regular-style
            // design metrics: a spacing of 38 with an em height of 2048 and a family line spacing
            // of 2560 design units gives 38 * 2048 / 2560 = 30.4, in the font's own unit.
            float emSize = ((lineSpacing * font.FontFamily.GetEmHeight(FontStyle.Regular)) / ((float)font.FontFamily.GetLineSpacing(FontStyle.Regular)));
            // Family, style and unit are kept; the returned Font is a new object, separate from
            // the stored one.
            return new Font(font.FontFamily, emSize, font.Style, font.Unit);
        }

        private void ReadState(Style state)
        {
            this.color = state.color;
            this.font = state.font;
            base.ReadState(state);
        }

        private Style WriteState(Style state)
        {
            state = base.WriteState(state) as Style;
            if (state == null)
            {
                return null;
            }
            state.color = this.color;
            // Copies the reference, so the snapshot and this style hold the same Font instance.
            state.font = this.font;
            return state;
        }

        private void OnFontChanged()
        {
            if (this.FontChanged != null)
            {
                this.FontChanged(this, EventArgs.Empty);
            }
        }

        private void OnColorChange()
        {
            if (this.ColorChanged != null)
            {
                this.ColorChanged(this, EventArgs.Empty);
            }
        }
    }
}

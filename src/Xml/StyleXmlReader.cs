using System;
using System.Drawing;
using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal sealed class StyleXmlReader : GroupableXmlReader
    {
        private readonly Style item;

        public StyleXmlReader(Style item, Project project)
            : base(item, project)
        {
            this.item = item;
        }

        protected override void OnRead(XElement xe)
        {
            ReadColor(xe);
            ReadFont(xe);
        }

        private void ReadFont(XElement xe)
        {
            var f = xe.Element("font");
            var name = f.Attribute("name").Value;
            var size = float.Parse(f.Attribute("size").Value);
            var hasBold = bool.Parse(f.Attribute("bold").Value);
            var hasItalic = bool.Parse(f.Attribute("italic").Value);

            var style = FontStyle.Regular;
            if (hasBold)
            {
                style |= FontStyle.Bold;
            }
            if (hasItalic)
            {
                style |= FontStyle.Italic;
            }

            item.Font = new Font(name, size, style, GraphicsUnit.Pixel);
        }

        private void ReadColor(XElement xe)
        {
            var c = xe.Element("color");
            var r = byte.Parse(c.Attribute("red").Value);
            var g = byte.Parse(c.Attribute("green").Value);
            var b = byte.Parse(c.Attribute("blue").Value);

            item.Color = Color.FromArgb(r, g, b);
        }
    }
}

using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal sealed class StyleXmlWriter : GroupableXmlWriter
    {
        private readonly Style item;

        public StyleXmlWriter(Style item)
            : base(item)
        {
            this.item = item;
        }

        protected override void OnCreateNode()
        {
            Node = new XElement(Style.TagXml);
        }

        protected override void OnWrite()
        {
            Node.Add(new XElement(Style.TagColor,
                new XAttribute(Style.TagRed, item.Color.R),
                new XAttribute(Style.TagGreen, item.Color.G),
                new XAttribute(Style.TagBlue, item.Color.B)));
            Node.Add(new XElement(Style.TagFont,
                new XAttribute(Style.TagFontname, item.Font.FontFamily.Name),
                new XAttribute(Style.TagFontsize, item.Font.Size),
                new XAttribute(Style.TagBold, item.Font.Bold),
                new XAttribute(Style.TagItalic, item.Font.Italic)));
        }
    }
}

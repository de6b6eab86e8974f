using System;
using System.Globalization;
using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal sealed class LanguageXmlReader : GroupableXmlReader
    {
        private readonly Language item;

        public LanguageXmlReader(Language item, Project project)
            : base(item, project)
        {
            this.item = item;
        }

        protected override void OnRead(XElement xe)
        {
            var a = xe.Attribute("enabled");
            item.Enabled = bool.Parse(a.Value);

            a = xe.Attribute("culture");
            item.Culture = new CultureInfo(int.Parse(a.Value));
        }
    }
}

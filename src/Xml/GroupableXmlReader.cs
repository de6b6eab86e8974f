using System;
using System.Xml.Linq;

namespace Norvovex.Xml
{
    internal abstract class GroupableXmlReader : IXmlReader
    {
        private readonly Groupable item;
		protected readonly Project Project;

        protected GroupableXmlReader(Groupable item, Project project)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            this.item = item;

            if (project == null)
            {
                throw new ArgumentNullException("project");
            }
            this.Project = project;
        }

        public void Read(XElement xe)
        {
            if (xe == null)
            {
                throw new ArgumentNullException("xe");
            }

            ReadId(xe);
            ReadDescription(xe);

            OnRead(xe);
        }

        protected abstract void OnRead(XElement xe);

        private void ReadId(XElement xe)
        {
            var a = xe.Attribute("id");
            item.Id = a.Value;
        }

        private void ReadDescription(XContainer xe)
        {
            var xc = xe.Element("description");
            item.Description = xc.Value.Trim();
        }
    }
}

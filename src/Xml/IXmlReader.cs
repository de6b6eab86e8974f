using System.Xml.Linq;

namespace Norvovex.Xml
{
	/// <summary>
	/// Fills an object of the model from its element.
	/// </summary>
	internal interface IXmlReader
	{
		void Read(XElement xe);
	}
}

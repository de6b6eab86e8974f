using System.Xml.Linq;

namespace Norvovex.Xml
{
	/// <summary>
	/// Writes an object of the model as an element.
	/// </summary>
	internal interface IXmlWriter
	{
		XElement Write();
	}
}

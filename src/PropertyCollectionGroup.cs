/*
 * Typed Group collection of PropertyCollection items, adding only an XML tag.
 */
namespace Norvovex
{
    public sealed class PropertyCollectionGroup : Group<PropertyCollection>
    {
        internal const string TagXml = "Group-Properties";

        internal PropertyCollectionGroup()
        {
        }
    }
}

/*
 * Typed Group collection of Style items, adding only an XML tag.
 */
namespace Norvovex
{
    public sealed class StyleGroup : Group<Style>
    {
        internal const string TagXml = "Group-Style";

        internal StyleGroup()
        {
        }
    }
}

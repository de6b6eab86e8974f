/*
 * Typed Group collection of Region items, adding only an XML tag.
 */
namespace Norvovex
{
    public sealed class RegionGroup : Group<Region>
    {
        internal const string TagXml = "Group-Region";

        internal RegionGroup()
        {
        }
    }
}

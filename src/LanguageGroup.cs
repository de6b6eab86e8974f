/*
 * Typed Group collection of Language items, adding only an XML tag.
 */
namespace Norvovex
{
    public sealed class LanguageGroup : Group<Language>
    {
        internal const string TagXml = "Group-Language";

        internal LanguageGroup()
        {
        }
    }
}

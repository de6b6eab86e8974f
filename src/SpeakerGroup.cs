/*
 * Typed Group collection of Speaker items, adding only an XML tag.
 */
namespace Norvovex
{
    public sealed class SpeakerGroup : Group<Speaker>
    {
        internal const string TagXml = "Group-Speaker";

        internal SpeakerGroup()
        {
        }
    }
}

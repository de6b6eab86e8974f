/*
 * Maps a state-bearing object to its editor form by testing concrete types in turn, the first
 * match winning. A property collection instead gets its player proxy's editor shown directly, and
 * the caller receives null.
 */
using System.Linq;
using Norvovex.Components.Playing;

namespace Norvovex.View
{
    internal static class EditorFactory
    {
        public static System.Windows.Forms.Form CreateEditor(IStateable stateable)
        {
            if (stateable is ProjectInfo) return new ProjectInfoEditor((ProjectInfo)stateable);
            if (stateable is Region) return new RegionEditor((Region)stateable);
            if (stateable is Speaker) return new SpeakerEditor((Speaker)stateable);
            if (stateable is Style) return new StyleEditor((Style)stateable);
            if (stateable is Language) return new LanguageEditor((Language)stateable);

            if (stateable is PropertyCollection)
            {
                PropertyCollection props = (PropertyCollection)stateable;
                // The proxy is matched by comparing its key to the collection's Id.
                PlayerProxy proxy = PlayerManager.Instance.Proxies.FirstOrDefault(p => p.Key.Equals(props.Id));

                if (proxy == null) throw new System.NullReferenceException();

                proxy.GetPropertyCollectionEditor().ShowEditor();
            }
            // Null is returned both after a proxy editor was shown and for unrecognized types.
            return null;
        }
    }
}

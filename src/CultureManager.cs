using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Norvovex {
    /// <summary>
    /// A class for managing the supported culture list.
    /// </summary>
    internal static class CultureManager {
        
        /// <summary>
        /// Neutral cultures with a display name repeated later in the list are dropped, sorted by
        /// display name.
        /// </summary>
        public static List<CultureInfo> List { get; private set; }

        /// <summary>
        /// Initializes a list of supported cultures.
        /// </summary>
        public static void Initialize() {
            List = CultureInfo.GetCultures(CultureTypes.NeutralCultures)
                .Where(c => c.LCID != invalidID)
                .OrderBy(c => c.DisplayName)
                .ToList();

            // Sorting puts equal display names next to each other, so each entry is checked only
            // against the entries after it.
            for (int i = 0; i < List.Count ; i++){
                for (int j = i+1; j < List.Count; j++){
                    if (List[i].DisplayName == List[j].DisplayName) {

                        // Every later match is removed; j steps back to look at the entry that
                        // took its place.
                        List.RemoveAt(j);

                        j--;
                    }
                }
            }
        }
        
        private static readonly int invalidID = 4096;
    }
}

/*
 * Copies the culture saved in the application settings onto the calling thread.
 */
using Norvovex.Properties;

namespace Norvovex.Utils 
{
    static class Culture
    {
        public static void Change()
        {
            // Only the calling thread changes: CurrentCulture sets formatting, and
            // CurrentUICulture sets resource lookup.
            System.Threading.Thread.CurrentThread.CurrentCulture = Settings.Default.UI_Culture;
            System.Threading.Thread.CurrentThread.CurrentUICulture = Settings.Default.UI_Culture;
        }
    }
}

/*
 * Converts between ASS color strings, written as &H, a leading pair that is ignored, then blue,
 * green and red hex pairs, and System.Drawing colors, going through an HTML-style #RRGGBB string.
 */
using System;
using System.Drawing;
using System.Text;

namespace Norvovex.IO.Ass
{
    //
    // Summary:
    //     Provides methods for converting Color objects to and from various other representations.
    internal static class ColorConverter
    {
        public static Color String2Color(string value)
        {
            return ColorTranslator.FromHtml(ColorStr2Hex(value));
        }

        public static string Color2String(Color c)
        {
            return Hex2ColorStr("#" + c.R.ToString("X2") + c.G.ToString("X2") + c.B.ToString("X2"));
        }

        private static string ColorStr2Hex(string value)
        {
            StringBuilder stringBuilder = new StringBuilder();
            string text;
            // A decimal value is turned into the same form, so 255 becomes &H000000FF and then
            // #FFFF0000, pure red. Input shorter than ten characters makes Substring throw.
            if (value.StartsWith("&H", StringComparison.Ordinal))
            {
                text = value;
            }
            else
            {
                text = "&H" + long.Parse(value).ToString("X8");
            }

            stringBuilder.Append("#FF");
            stringBuilder.Append(text.Substring(8, 2));
            stringBuilder.Append(text.Substring(6, 2));
            stringBuilder.Append(text.Substring(4, 2));
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Reverses the pairs of #RRGGBB and writes 00 first, so Color(255,128,64) gives #FF8040
        /// and then &amp;H004080FF.
        /// </summary>
        private static string Hex2ColorStr(string value)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("&H00");
            stringBuilder.Append(value.Substring(5, 2));
            stringBuilder.Append(value.Substring(3, 2));
            stringBuilder.Append(value.Substring(1, 2));
            return stringBuilder.ToString();
        }
    }


}

/*
 * Sends form-encoded HTTP POSTs describing text, audio and image changes to URLs held in
 * HttpConnectSettings.configurations, a per-language dictionary that this class only reads. Set
 * and play handlers use the configuration matching the content's language. Remove and stop
 * handlers send to every configuration that has the matching send flag enabled. In each configured
 * field map, a value of "{content}" is replaced with data computed from the event, and any other
 * value is sent literally. PerformRequest starts each upload without waiting, and ServerResponse
 * receives the completion.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;
using System.Net;
using Norvovex;
using System.Xml.Linq;

namespace Norvovex.Components.HttpConnect
{
    static class HttpConnectController
    {
        /// <summary>
        /// Builds a Paso element with one Linea per "&lt;span " found in the HTML. For the sample
        /// span below with indice 3, the result is &lt;Paso indice="3" retardo=""&gt;&lt;Linea
        /// personaje="" color="#FF0000"&gt;Salgo de esta casa,&lt;/Linea&gt;&lt;/Paso&gt;. The
        /// output is indented text from XElement.ToString.
        /// </summary>
        private static string ConvertToXML(String html, int indice)
        {
            XElement paso = new XElement("Paso");
            paso.SetAttributeValue("indice", indice);
            paso.SetAttributeValue("retardo", "");

            // Scans every offset for the exact, case-sensitive text "<span ", so each opening span
            // yields one Linea, in document order.
            for (int i = 0; i < html.Length - 6; ++i)
            {
                if (html.Substring(i, 6) == "<span ")
                {
                    //<span style="color:rgb(255,0,0);font-weight:bold;">Salgo de esta casa,</span>
                    int start = html.IndexOf("color:rgb(", i + 6) + 10;
                    // Adding 10 moved start past "color:rgb(", so for the sample the substring up
                    // to ")" is "255,0,0".
                    int end = html.IndexOf(")", start);
                    string colors = html.Substring(start, end - start);
                    var colorsArray = colors.Split(',');
                    var color = System.Drawing.Color.FromArgb(Int32.Parse(colorsArray[0]), Int32.Parse(colorsArray[1]), Int32.Parse(colorsArray[2]));
                    // X2 gives two uppercase hex digits per channel, so 255,0,0 becomes "#FF0000"
                    // and 10 becomes "0A".
                    string hexColor = "#" + color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2");
                    start = html.IndexOf('>', end) + 1;
                    // The text ends at the first '<' after the tag's '>', so any text after a
                    // nested tag inside the span is not included.
                    end = html.IndexOf('<', start);
                    string text = html.Substring(start, end - start);

                    XElement linea = new XElement("Linea");
                    linea.SetAttributeValue("personaje", "");
                    linea.SetAttributeValue("color", hexColor);
                    linea.Value = text;

                    paso.Add(linea);
                }
            }

            return paso.ToString();
        }

        /// <summary>
        /// Returns true once the upload has been started. A failure of the request itself is
        /// reported later to ServerResponse, not through this value. A malformed url throws
        /// UriFormatException, a FormatException, so it returns false.
        /// </summary>
        private static bool PerformRequest(string url, NameValueCollection data)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    // The handler must be attached before UploadValuesAsync starts, or the
                    // completion could be missed.
                    client.UploadValuesCompleted += new UploadValuesCompletedEventHandler(ServerResponse);
                    client.UploadValuesAsync(new Uri(url), data);
                }
            }
            catch (WebException)
            {
                return false;
            }
            catch (FormatException)
            {
                return false;
            }

            return true;
        }

        private static void ServerResponse(object sender, UploadValuesCompletedEventArgs e)
        {
            // This check has to come before reading e.Result, because Result throws when the
            // operation failed or was cancelled.
            if (e.Error != null || e.Cancelled)
            {
                return;
            }

            String result = UnicodeEncoding.UTF8.GetString(e.Result);
        }

        /// <summary>
        /// Each guard returns silently: when no settings are loaded, when no configuration matches
        /// the content's language, or when sending text is off. ContainsKey is checked before
        /// indexing so that a missing language does not throw KeyNotFoundException.
        /// </summary>
        public static void OnTextSet(TextContent content)
        {
            if (HttpConnectSettings.configurations == null)
            {
                return;
            }

            if (!HttpConnectSettings.configurations.ContainsKey(content.Language))
            {
                return;
            }

            if (!HttpConnectSettings.configurations[content.Language].sendText)
            {
                return;
            }

            NameValueCollection data = new NameValueCollection();

            foreach (KeyValuePair<string, string> textField in HttpConnectSettings.configurations[content.Language].textFields)
            {
                if (textField.Value == "{content}")
                {
                    // Only the "{content}" field carries the converted span markup, keyed by the
                    // owner's index so the receiver can tell which step changed.
                    data[textField.Key] = ConvertToXML(content.Html, content.Owner.Index);
                }
                else
                {
                    data[textField.Key] = textField.Value;
                }
            }

            PerformRequest(HttpConnectSettings.configurations[content.Language].textUrl, data);
        }

        /// <summary>
        /// Unlike OnTextSet, this has no language, so the removal goes to every configuration with
        /// sendText enabled.
        /// </summary>
        public static void OnTextRemoved(int indice)
        {
            if (HttpConnectSettings.configurations == null)
            {
                return;
            }

            foreach (var configuration in HttpConnectSettings.configurations)
            {
                if (HttpConnectSettings.configurations[configuration.Key].sendText)
                {
                    NameValueCollection data = new NameValueCollection();

                    foreach (KeyValuePair<string, string> textField in HttpConnectSettings.configurations[configuration.Key].textFields)
                    {
                        if (textField.Value == "{content}")
                        {
                            // Hand-written to match the indented layout ConvertToXML produces,
                            // with one empty Linea. For indice 4 it reads <Paso indice="4"
                            // retardo=""> followed by an empty Linea line and </Paso>.
                            data[textField.Key] = "<Paso indice=\"" + indice.ToString() + "\" retardo=\"\">\r\n  <Linea personaje=\"\" color=\"\" />\r\n</Paso>";
                        }
                        else
                        {
                            data[textField.Key] = textField.Value;
                        }
                    }

                    PerformRequest(HttpConnectSettings.configurations[configuration.Key].textUrl, data);
                }
            }
        }

        /// <summary>
        /// Follows the same guards as OnTextSet, but uses sendAudio, audioFields and audioUrl.
        /// </summary>
        public static void OnAudioPlay(AudioContent content)
        {
            if (HttpConnectSettings.configurations == null)
            {
                return;
            }

            if (!HttpConnectSettings.configurations.ContainsKey(content.Language))
            {
                return;
            }

            if (!HttpConnectSettings.configurations[content.Language].sendAudio)
            {
                return;
            }

            NameValueCollection data = new NameValueCollection();

            foreach (KeyValuePair<string, string> audioField in HttpConnectSettings.configurations[content.Language].audioFields)
            {
                if (audioField.Value == "{content}")
                {
                    // El archivo original es: ./Content/Audio/ES/02 - GEMS_ES-1-icibeh.mp3
                    String name = Path.GetFileName(content.Location.OriginalString);
                    // The extension, whatever its length, is replaced, so "a.mp3" stays "a.mp3"
                    // and "a.flac" becomes "a.mp3".
                    name = Path.GetFileNameWithoutExtension(name);
                    // Only the bare file name is sent. The directory from Location is dropped, so
                    // the receiver must resolve the name itself.
                    name = name + ".mp3";
                    data[audioField.Key] = name;
                }
                else
                {
                    data[audioField.Key] = audioField.Value;
                }
            }

            PerformRequest(HttpConnectSettings.configurations[content.Language].audioUrl, data);
        }

        /// <summary>
        /// Sends to every configuration with sendAudio enabled, because a stop carries no language.
        /// </summary>
        public static void OnAudioStop()
        {
            if (HttpConnectSettings.configurations == null)
            {
                return;
            }

            foreach (var configuration in HttpConnectSettings.configurations)
            {
                if (HttpConnectSettings.configurations[configuration.Key].sendAudio)
                {
                    NameValueCollection data = new NameValueCollection();

                    foreach (KeyValuePair<string, string> audioField in HttpConnectSettings.configurations[configuration.Key].audioFields)
                    {
                        if (audioField.Value == "{content}")
                        {
                            // The fixed name "off.mp3" takes the place of a real audio file name.
                            data[audioField.Key] = "off.mp3";
                        }
                        else
                        {
                            data[audioField.Key] = audioField.Value;
                        }
                    }

                    PerformRequest(HttpConnectSettings.configurations[configuration.Key].audioUrl, data);
                }
            }
        }

        /// <summary>
        /// Follows the same guards as OnTextSet, but uses sendImages, imageFields and imageUrl.
        /// </summary>
        public static void OnImageSet(ImageContent content)
        {
            if (HttpConnectSettings.configurations == null)
            {
                return;
            }

            if (!HttpConnectSettings.configurations.ContainsKey(content.Language))
            {
                return;
            }

            if (!HttpConnectSettings.configurations[content.Language].sendImages)
            {
                return;
            }

            NameValueCollection data = new NameValueCollection();

            foreach (KeyValuePair<string, string> imageField in HttpConnectSettings.configurations[content.Language].imageFields)
            {
                if (imageField.Value == "{content}")
                {
                    String imageFilePath = content.Location.OriginalString;
                    // The directory is dropped but the extension is kept, so
                    // "./Content/Images/ES/a.png" is sent as "a.png".
                    data[imageField.Key] = Path.GetFileName(imageFilePath);
                }
                else
                {
                    data[imageField.Key] = imageField.Value;
                }
            }

            PerformRequest(HttpConnectSettings.configurations[content.Language].imageUrl, data);
        }

        /// <summary>
        /// Sends to every configuration with sendImages enabled, because removing an image carries
        /// no language.
        /// </summary>
        public static void OnImageRemoved()
        {
            if (HttpConnectSettings.configurations == null)
            {
                return;
            }

            foreach (var configuration in HttpConnectSettings.configurations)
            {
                if (HttpConnectSettings.configurations[configuration.Key].sendImages)
                {
                    NameValueCollection data = new NameValueCollection();

                    foreach (KeyValuePair<string, string> imageField in HttpConnectSettings.configurations[configuration.Key].imageFields)
                    {
                        if (imageField.Value == "{content}")
                        {
                            // The literal "off" takes the place of an image file name.
                            data[imageField.Key] = "off";
                        }
                        else
                        {
                            data[imageField.Key] = imageField.Value;
                        }
                    }

                    PerformRequest(HttpConnectSettings.configurations[configuration.Key].imageUrl, data);
                }
            }
        }
    }
}

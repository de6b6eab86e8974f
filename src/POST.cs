/*
 * Uploads an Envio_post's three values as form fields to a URL and records the outcome as an
 * integer in Resultado. The code is 0 or 1 when the reply body parses to that number, 3 when
 * anything throws, and 2 otherwise. The call is synchronous, so Resultado reflects the last
 * finished Send.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Collections.Specialized;

namespace Norvovex
{
    public class POST
    {
        private int resultado;

        public void Send<_EnvioT>(String url, Envio_post envio, String method="POST")
        {
            // Preset to 2, so a reply that parses to any number other than 0 or 1 leaves 2.
            this.resultado = 2;
            try
            {
                using (WebClient w = new WebClient())
                {
                    NameValueCollection nvc = new NameValueCollection();
                    nvc["sesion"] = envio.Sesion;
                    nvc["visor"] = envio.Visor;
                    nvc["texto"] = envio.Texto;

                    byte[] rs = w.UploadValues(url, nvc);
                    // The reply is decoded as ASCII and must be an integer; other text makes
                    // int.Parse throw, which leads to 3.
                    string thisPage = System.Text.Encoding.ASCII.GetString(rs);

                    if (int.Parse(thisPage) == 0)
                    {
                        this.resultado = 0;
                    }
                    else if (int.Parse(thisPage) == 1)
                    {
                        this.resultado = 1;
                    }
                }
            }
            catch (Exception)
            {
                // Covers network errors and unparsable replies alike.
                this.resultado = 3;
            }
        }
        public int Resultado
        {
            get
            {
                return this.resultado;
            }
        }
    }
}

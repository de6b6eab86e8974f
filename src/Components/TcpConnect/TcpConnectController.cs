/*
 * Sends a text content's lines, joined with no separators, as UTF-8 bytes to the host and port
 * configured for its language. OnTextSet checks the configuration first, then SendText opens a
 * fresh TCP connection, writes the bytes and closes it.
 */
using System.Net.Sockets;
using System.Text;

namespace Norvovex.Components.TcpConnect
{
    static class TcpConnectController
    {
        private static TcpClient client;
        private static NetworkStream stream;

        public static void SendText(string text, string host, int port)
        {
            // Opens a new connection on every call and closes it once the text is written.
            using (client = new TcpClient(host, port))
            using (stream = client.GetStream())
            {
                byte[] data = Encoding.UTF8.GetBytes(text);
                stream.Write(data, 0, data.Length);
            }
        }

        public static void OnTextSet(TextContent content)
        {
            // Returns quietly when there are no configurations, no entry for the language, or
            // sending is turned off for that language.
            if (TcpConnectSettings.configurations == null) return;

            if (!TcpConnectSettings.configurations.ContainsKey(content.Language)) return;

            if (!TcpConnectSettings.configurations[content.Language].sendText) return;

            string totalText = "";

            foreach (LineContent line in content)
            {
                // Lines are joined with nothing between them, so "Hello" and "world" give
                // "Helloworld".
                totalText += line.Text;
            }

            // Connection or write errors from SendText are not caught here and reach the caller.
            SendText(totalText, TcpConnectSettings.configurations[content.Language].host, TcpConnectSettings.configurations[content.Language].port);
        }
    }
}

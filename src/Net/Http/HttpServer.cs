using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;

namespace Norvovex.Net.Http
{
    /// <summary>
    /// Serves the files of a folder over HTTP GET on every address of this machine; Host is the
    /// address the local network reaches it at.
    /// </summary>
    public sealed class HttpServer
    {
        static readonly Dictionary<string, string> types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { ".mp3", "audio/mpeg" },
            { ".wav", "audio/wav" }
        };

        HttpListener listener;
        string root;

        public string Host { get; private set; }

        public int Port { get; private set; }

        public void Start(int port, string rootFolder)
        {
            this.root = Path.GetFullPath(rootFolder);
            this.Host = NetUtils.GetLocalIPv4();
            this.Port = port;
            this.listener = new HttpListener();
            this.listener.Prefixes.Add(string.Format("http://*:{0}/", port));
            this.listener.Start();
            new Thread(this.Serve) { IsBackground = true, Name = "HttpServer" }.Start(this.listener);
        }

        public void Stop()
        {
            if (this.listener != null)
                this.listener.Close();
            this.listener = null;
        }

        void Serve(object state)
        {
            var listener = (HttpListener)state;
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    // The listener was stopped.
                    return;
                }
                ThreadPool.QueueUserWorkItem(this.Answer, context);
            }
        }

        /// <summary>
        /// A path outside the folder, or no such file, is 404.
        /// </summary>
        void Answer(object state)
        {
            var context = (HttpListenerContext)state;
            var response = context.Response;
            try
            {
                var relative = Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/');
                var path = Path.GetFullPath(Path.Combine(this.root, relative));
                if (context.Request.HttpMethod != "GET")
                {
                    response.StatusCode = 405;
                }
                else if (!path.StartsWith(this.root + Path.DirectorySeparatorChar) || !File.Exists(path))
                {
                    response.StatusCode = 404;
                }
                else
                {
                    string type;
                    response.ContentType = types.TryGetValue(Path.GetExtension(path), out type) ? type : "application/octet-stream";
                    using (var file = File.OpenRead(path))
                    {
                        response.ContentLength64 = file.Length;
                        file.CopyTo(response.OutputStream);
                    }
                }
            }
            catch (Exception)
            {
                // The client left, or the file went while it was read.
            }
            finally
            {
                try
                {
                    response.Close();
                }
                catch (Exception)
                {
                }
            }
        }
    }
}

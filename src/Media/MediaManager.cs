/*
 * Keeps a Media folder under the user's local application data and hands it to an HTTP server, all
 * through one shared instance. Reading settings sets the folder path. Loading creates or empties
 * the folder and starts the server on port 9999. Disposal stops the server and deletes the folder
 * with everything in it. CopyFiles fills the folder, or a subfolder of it, with copies of given
 * files, and HttpUrl builds the base address from the server's host and port.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Norvovex.Net.Http;

namespace Norvovex.Media
{
    public sealed class MediaManager : Manager
    {
        /// <summary>
        /// Built by the static initializer; the private constructor leaves this as the only
        /// instance.
        /// </summary>
        private static readonly Holder holder = new Holder();

        #region Nested type: Holder

        private class Holder : IDisposable
        {
            public MediaManager Manager
            {
                get;
                private set;
            }

            public Holder()
            {
                this.Manager = new MediaManager();
            }

            public void Dispose()
            {
                this.Manager.Dispose();
            }
        }

        #endregion

        private string folderPath;
        private readonly HttpServer httpServer;

        public static MediaManager Instance
        {
            get
            {
                return holder.Manager;
            }
        }

        protected override string Name
        {
            get
            {
                return "norvovex.media.manager";
            }
        }
        public string HttpUrl
        {
            get
            {
                var host = this.httpServer.Host;
                var port = this.httpServer.Port;
                return string.Format("http://{0}:{1}", host, port);
            }
        }

        private MediaManager() : base()
        {
            this.httpServer = new HttpServer();
        }

        protected override void OnReadSettings()
        {
            var path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // OnLoad and OnDispose both use this path, so settings must be read before either
            // runs.
            folderPath = Path.Combine(path, "Media");
        }

        protected override void OnWriteSettings()
        {
        }

        protected override void OnLoad()
        {
            if (!Directory.Exists(this.folderPath))
                Directory.CreateDirectory(this.folderPath);
            else
                Clear();
            this.httpServer.Start(9999, this.folderPath);
        }

        protected override void OnDispose(bool disposing)
        {
            this.httpServer.Stop();
            Directory.Delete(this.folderPath, true);
        }

        public void CopyFiles(IEnumerable<String> files, string prefix = "")
        {
            // An empty prefix resolves to the media folder itself, so the whole folder is emptied
            // before copying; a prefix such as "show" empties only the show subfolder.
            string path = Path.Combine(folderPath, prefix);
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
            else
                ClearDir(path);
            foreach (string f in files)
            {
                try
                {
                    var name = Path.GetFileName(f);
                    if (string.IsNullOrEmpty(name))
                        continue;
                    var ff = Path.Combine(path, name);
                    // Copy does not overwrite, so a second source with the same file name throws
                    // and, like any failed copy, is skipped.
                    File.Copy(f, ff);
                }
                catch (Exception)
                { }
            }
        }
        public void Clear()
        {
            ClearDir(this.folderPath);
        }

        /// <summary>
        /// Deletes the files, then the subfolders with their contents, but keeps dir itself.
        /// </summary>
        private void ClearDir(string dir)
        {
            var di = new DirectoryInfo(dir);
            var fis = di.GetFiles();
            foreach (var f in fis)
                f.Delete();
            var dis = di.GetDirectories();
            foreach (var d in dis)
                d.Delete(true);
        }
    }
}

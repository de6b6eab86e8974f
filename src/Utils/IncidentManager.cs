using System;
using System.IO;

namespace Norvovex.Utils
{
    /// <summary>
    /// The program's incident log. Incidents registered before Create, or when the log could not
    /// be opened, are dropped.
    /// </summary>
    internal sealed class IncidentManager : IDisposable
    {
        private static readonly IncidentManager instance = new IncidentManager();

        private readonly object locker = new object();
        private StreamWriter writer;

        public static IncidentManager Instance
        {
            get { return instance; }
        }

        private IncidentManager()
        {
        }

        /// <summary>
        /// Opens the log for appending, creating the file and its folder when missing. A log that
        /// cannot be opened is left out, so the program still starts.
        /// </summary>
        public void Create(string logFilePath)
        {
            lock (locker)
            {
                Close();
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(logFilePath)));
                    writer = new StreamWriter(logFilePath, true) { AutoFlush = true };
                }
                catch (Exception)
                {
                    writer = null;
                }
            }
        }

        /// <summary>
        /// Writes the incident as one line of the log.
        /// </summary>
        public void Register(Incident incident)
        {
            lock (locker)
            {
                if (writer == null)
                    return;
                writer.WriteLine(incident);
            }
        }

        public void Dispose()
        {
            lock (locker)
                Close();
        }

        private void Close()
        {
            if (writer == null)
                return;
            writer.Dispose();
            writer = null;
        }
    }
}

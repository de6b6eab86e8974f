using System;

namespace Norvovex.Utils
{
    /// <summary>
    /// Something that went wrong without stopping the program, kept for the incident log.
    /// </summary>
    internal sealed class Incident
    {
        public DateTime Time { get; private set; }

        public object Source { get; private set; }

        public IncidentLevel Level { get; private set; }

        public string Message { get; private set; }

        public Incident(object source, IncidentLevel level, string message)
        {
            Time = DateTime.Now;
            Source = source;
            Level = level;
            Message = message;
        }

        /// <summary>
        /// One log line: time, level, the source's type and the message.
        /// </summary>
        public override string ToString()
        {
            string source = Source == null ? string.Empty : Source.GetType().Name;
            return string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2}: {3}", Time, Level, source, Message);
        }
    }
}

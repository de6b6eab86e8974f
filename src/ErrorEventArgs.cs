/*
 * Wraps an exception with an ErrorLevel for error events and formats it as a single line in the
 * form "file:line;type;message". Empty gives a new instance with no exception and level Unknown,
 * whose ErrorInfo is an empty string.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Globalization;

namespace Norvovex
{
    public class ErrorEventArgs : EventArgs
    {
        private const string INFO_FMT = "{0}:{1};{2};{3}";

        private readonly Exception exception;

        private readonly ErrorLevel level;

        /// <summary>
        /// Builds a new instance on each call, so two reads of Empty are not the same reference.
        /// </summary>
        public static ErrorEventArgs Empty
        {
            get { return new ErrorEventArgs(); }
        }

        public Exception Error
        {
            get { return exception; }
        }

        public ErrorLevel Level
        {
            get { return level; }
        }

        public string ErrorInfo
        {
            // Recomputed from the exception's stack trace on each read.
            get { return GetInfo(exception); }
        }

        private ErrorEventArgs()
            : this(null, ErrorLevel.Unknown)
        {
        }

        public ErrorEventArgs(Exception exception, ErrorLevel level)
        {
            this.exception = exception;
            this.level = level;
        }

        private static string GetInfo(Exception e)
        {
            // Empty has no exception, so it has no info either.
            if (e == null)
                return string.Empty;

            // Passing true requests file and line details, which exist only when debug symbols are
            // available.
            var trace = new StackTrace(e, true);

            // An exception that was never thrown has no frames: its file is null and line 0.
            StackFrame frame = trace.GetFrame(0);

            string fileName = Path.GetFileName(frame?.GetFileName());
            int lineNumber = frame?.GetFileLineNumber() ?? 0;
            string type = e.GetType().Name;
            string message = e.Message;

            return string.Format(CultureInfo.InvariantCulture,
                INFO_FMT, fileName, lineNumber, type, message);
    }
    }
}

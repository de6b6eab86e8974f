/*
 * Defines severity levels for errors, with Parse turning each one into a lowercase token: empty
 * for Unknown, "warning", "error" or "fatal_error".
 */
using System;

namespace Norvovex
{
    public enum ErrorLevel
    {
        Unknown,
        Warning,
        Error,
        FatalError
    }

    public static class ErrorLevelExtensions
    {
        public static string Parse(this ErrorLevel e)
        {
            switch (e)
            {
                case ErrorLevel.Unknown:
                    return string.Empty;
                case ErrorLevel.Warning:
                    return "warning";
                case ErrorLevel.Error:
                    return "error";
                case ErrorLevel.FatalError:
                    return "fatal_error";
                default:
                    // Reached only by a value cast from an integer outside the four members, for
                    // example (ErrorLevel)9.
                    throw new InvalidOperationException();
            }
        }
    }
}

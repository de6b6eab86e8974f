/*
 * A sealed, serializable exception for the licensing namespace, with the usual message and
 * inner-exception constructors.
 */
using System;

namespace Norvovex.Licensing
{
    [Serializable]
    public sealed class LicenseException : Exception
    {
        public LicenseException() : base(String.Empty) { }
        public LicenseException(String message) : base(message) { }
        public LicenseException(String message, Exception innerException) : base(message, innerException) { }
        /// <summary>
        /// Private constructor used by runtime serialization to rebuild the exception from stored
        /// data.
        /// </summary>
        private LicenseException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}

using System;

namespace Norvovex.Utils
{
	/// <summary>
	/// Argument checks that throw ArgumentNullException.
	/// </summary>
	internal static class GuardExtensions
	{
		public static void IsNotNull(this object value)
		{
			if (value == null)
				throw new ArgumentNullException("value");
		}

		public static void IsNotNullOrEmpty(this string value)
		{
			if (string.IsNullOrEmpty(value))
				throw new ArgumentNullException("value");
		}
	}
}

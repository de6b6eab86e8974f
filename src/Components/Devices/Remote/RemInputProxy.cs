/*
 * Base for remote input proxies. Its constructor appends the inputId, inputKey and server
 * settings, each defaulting to an empty string. GetRemoteInput returns the created component as a
 * RemInput.
 */
using System.Collections.Generic;

namespace Norvovex.Components.Devices.Remote {

	public abstract class RemInputProxy : InputProxy {

		internal const string INPUT_ID = "inputId";
		internal const string INPUT_KEY = "inputKey";
		internal const string SERVER = "server";
		static readonly Dictionary<string, string> defopts =
			new Dictionary<string, string>
			{
				{ INPUT_ID, string.Empty },
				{ INPUT_KEY, string.Empty },
				{ SERVER, string.Empty }
			};

		protected RemInputProxy(PropertyCollection properties)
			: base(properties)
		{
			properties.Append(defopts);
		}

		/// <summary>
		/// Returns null until a component exists; a component of any other type makes the cast
		/// throw InvalidCastException.
		/// </summary>
		public RemInput GetRemoteInput()
		{
			if (Component != null) {
				return (RemInput)Component;
			}

			return null;
		}
	}
}

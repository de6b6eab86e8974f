using System.Globalization;

namespace Norvovex.App
{
	/// <summary>
	/// Applies the program's culture where Utils.Culture.Change does not reach: the resources and
	/// the threads started later.
	/// </summary>
	internal static class Culture
	{
		public static void Set(CultureInfo culture)
		{
			Properties.Resources.Culture = culture;
			CultureInfo.DefaultThreadCurrentCulture = culture;
			CultureInfo.DefaultThreadCurrentUICulture = culture;
		}
	}
}

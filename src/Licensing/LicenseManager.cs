namespace Norvovex.Licensing
{
	/// <summary>
	/// Answers which skills the installed licence enables. The program holds no licence format,
	/// so no licence is valid and every skill is refused.
	/// </summary>
	public sealed class LicenseManager
	{
		static readonly LicenseManager instance = new LicenseManager();

		LicenseManager()
		{
		}

		public static LicenseManager Instance { get { return instance; } }

		/// <summary>
		/// This machine's id, as licences would be bound to it.
		/// </summary>
		public string MachineKey { get { return ComputerID.GetKey(); } }

		public bool IsEnabled(LicenseSkill skill)
		{
			return false;
		}
	}
}

namespace BELRATIA.Settings
{
	/// <summary>
	/// The abstract base class for a group of settings.
	/// </summary>
	public abstract class CSettingsGroup
	{
		/// <summary>
		/// Creates an instance of the settings group.
		/// </summary>
		protected CSettingsGroup()
		{ }
	}
}

using System;

namespace BELRATIA.Settings
{
	/// <summary>
	/// Indicates that a class field should be mapped as a setting and retrieved or saved by the CSettings object.
	/// </summary>
	public class CSettingAttribute
		: Attribute
	{
		//Local storage for the name of the setting.
		private string _Name;

		/// <summary>
		/// Creates an instance with no specified name.
		/// </summary>
		public CSettingAttribute()
		{ }
		/// <summary>
		/// Creates an instance with the specified setting name.
		/// </summary>
		/// <param name="Name">The name of the setting.</param>
		public CSettingAttribute(string Name)
		{
			// A null name here behaves like the parameterless constructor: the member name is
			// used.
			this._Name = Name;
		}
		/// <summary>
		/// Gets or sets the name of the setting. If no name is set, the member name is used.
		/// </summary>
		public string Name
		{
			get { return this._Name; }
			set { this._Name = value; }
		}
	}
}

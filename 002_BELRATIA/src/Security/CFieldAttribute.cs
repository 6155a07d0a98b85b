using System;

namespace BELRATIA.Security
{
	/// <summary>
	/// Field attribute for use with encrypted variables. 
	/// </summary>

	public class CFieldAttribute : Attribute
	{
		/// <summary>
		/// Empty constructor.
		/// </summary>

		public CFieldAttribute()
		{
		}

		/// <summary>
		/// Optional constructor to specify a custom name for the field.
		/// </summary>
		/// <param name="Name">Name of field.</param>

		public CFieldAttribute(string Name)
		{
			_Name = Name;
		}

		/// <summary>
		/// Empty means CCertificate stores the field under its own name. Setting a name keeps
		/// stored data readable after the field is renamed.
		/// </summary>
		private string _Name = "";

		/// <summary>
		/// Name of field.
		/// </summary>

		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				_Name = value;
			}
		}
	}
}

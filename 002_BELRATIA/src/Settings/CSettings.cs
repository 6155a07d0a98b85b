using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;

namespace BELRATIA.Settings
{
	/// <summary>
	/// A generic class used to manage program settings stored as attributes set to fields/properties inside a settings class.
	/// </summary>
	public abstract class CSettings
	{
		private Dictionary<System.Type, Func<object, string>> ValueToStringMap;
		private Dictionary<System.Type, Func<string, object>> StringToValueMap;

		/// <summary>
		/// Performs clean-up tasks after any LoadSettings or SaveSettings call (regardless if it succeeds or fails), when all other methods have finished executing.
		/// </summary>
		protected abstract void Cleanup();
		/// <summary>
		/// Performs tasks before loading all settings.
		/// </summary>
		protected abstract void PreLoad();
		/// <summary>
		/// Performs tasks after all settings have been loaded.
		/// </summary>
		protected abstract void PostLoad();
		/// <summary>
		/// Performs tasks before saving all settings.
		/// </summary>
		protected abstract void PreSave();
		/// <summary>
		/// Performs tasks after all settings have been saved.
		/// </summary>
		protected abstract void PostSave();
		/// <summary>
		/// Gets the string representation of the named setting. If no value is found, returns the default value.
		/// </summary>
		/// <param name="Name">The name of the setting to load.</param>
		/// <param name="DefaultValue">The default value of the setting if no value is found.</param>
		/// <returns>If a value corresponding to the name is found, it will be returned; otherwise the default value.</returns>
		protected abstract string LoadSetting(string Name, string DefaultValue);
		/// <summary>
		/// Saves the string representation of the specified value for the named setting.
		/// </summary>
		/// <param name="Name">The name of the setting to save.</param>
		/// <param name="Value">The string representation value of the setting.</param>
		protected abstract void SaveSetting(string Name, string Value);
		
		/// <summary>
		/// Registers basic types used with settings.
		/// </summary>
		protected CSettings()
		{
			ValueToStringMap = new Dictionary<Type, Func<object, string>>();
			StringToValueMap = new Dictionary<Type, Func<string, object>>();

			// Every member type used as a setting must be registered here; an unregistered type
			// makes the dictionary lookup in ValueToString throw, so Save and Load fail with it.
			RegisterType(typeof(String), (Value) => Value.ToString(),
										 (String) => String);

			// Parsing is case-insensitive and anything other than "true" reads as false, so a
			// corrupt stored value silently becomes false rather than failing.
			RegisterType(typeof(Boolean), (Value) => ((bool)Value ? "true" : "false"),
										  (String) => (String.ToLower() == "true"));

			// Nullable types store null as the empty string and read the empty string back as
			// null; the non-nullable parsers would throw on "" and keep the member's current value.
			RegisterType(typeof(bool?), (Value) => (((bool?)Value) == null ? "" : ((bool?)Value).Value ? "true" : "false"),
										(String) => string.IsNullOrEmpty(String) ? (bool?)null : (String.ToLower() == "true"));

			RegisterType(typeof(Int16), (Value) => ((Int16)Value).ToString(CConstants.NumberFormat),
										(String) => Int16.Parse(String, CConstants.NumberFormat));

			RegisterType(typeof(Int16?), (Value) => (((Int16?)Value) == null ? "" : ((Int16?)Value).Value.ToString(CConstants.NumberFormat)),
										 (String) => string.IsNullOrEmpty(String) ? (Int16?)null : Int16.Parse(String, CConstants.NumberFormat));

			RegisterType(typeof(Int32), (Value) => ((Int32)Value).ToString(CConstants.NumberFormat),
										(String) => Int32.Parse(String, CConstants.NumberFormat));

			RegisterType(typeof(Int32?), (Value) => (((Int32?)Value) == null ? "" : ((Int32?)Value).Value.ToString(CConstants.NumberFormat)),
										 (String) => string.IsNullOrEmpty(String) ? (Int32?)null : Int32.Parse(String, CConstants.NumberFormat));

			RegisterType(typeof(Int64), (Value) => ((Int64)Value).ToString(CConstants.NumberFormat),
										(String) => Int64.Parse(String, CConstants.NumberFormat));

			RegisterType(typeof(Int64?), (Value) => (((Int64?)Value) == null ? "" : ((Int64?)Value).Value.ToString(CConstants.NumberFormat)),
										 (String) => string.IsNullOrEmpty(String) ? (Int64?)null : Int64.Parse(String, CConstants.NumberFormat));

			// Commas are turned into dots before parsing so a value written with a comma decimal
			// separator still reads back, e.g. "1,5" parses as 1.5 under a dot-separator format.
			// Grouping commas are lost the same way.
			RegisterType(typeof(float), (Value) => ((float)Value).ToString(CConstants.NumberFormat),
										(String) => float.Parse(String.Replace(",", "."), CConstants.NumberFormat));

			RegisterType(typeof(float?), (Value) => (((float?)Value) == null ? "" : ((float?)Value).Value.ToString(CConstants.NumberFormat)),
										 (String) => string.IsNullOrEmpty(String) ? (float?)null : float.Parse(String.Replace(",", "."), CConstants.NumberFormat));

			RegisterType(typeof(double), (Value) => ((double)Value).ToString(CConstants.NumberFormat),
										(String) => double.Parse(String.Replace(",", "."), CConstants.NumberFormat));

			RegisterType(typeof(double?), (Value) => (((double?)Value) == null ? "" : ((double?)Value).Value.ToString(CConstants.NumberFormat)),
										 (String) => string.IsNullOrEmpty(String) ? (double?)null : double.Parse(String.Replace(",", "."), CConstants.NumberFormat));

			RegisterType(typeof(decimal), (Value) => ((decimal)Value).ToString(CConstants.NumberFormat),
										(String) => decimal.Parse(String.Replace(",", "."), CConstants.NumberFormat));

			RegisterType(typeof(decimal?), (Value) => (((decimal?)Value) == null ? "" : ((decimal?)Value).Value.ToString(CConstants.NumberFormat)),
										 (String) => string.IsNullOrEmpty(String) ? (decimal?)null : decimal.Parse(String.Replace(",", "."), CConstants.NumberFormat));

			RegisterType(typeof(TimeSpan), (Value) => ((TimeSpan)Value).ToString(),
										   (String) => TimeSpan.Parse(String));

			RegisterType(typeof(TimeSpan?), (Value) => (((TimeSpan?)Value) == null ? "" : ((TimeSpan?)Value).Value.ToString()),
											(String) => string.IsNullOrEmpty(String) ? (TimeSpan?)null : TimeSpan.Parse(String));

			// Dates are written without fractional seconds or time zone, so a saved and reloaded
			// value is truncated to whole seconds, and parsing uses the current culture rather
			// than this fixed pattern.
			RegisterType(typeof(DateTime), (Value) => ((DateTime)Value).ToString("yyyy-MM-dd HH:mm:ss"),
										   (String) => DateTime.Parse(String));

			RegisterType(typeof(DateTime?), (Value) => (((DateTime?)Value) == null ? "" : ((DateTime?)Value).Value.ToString("yyyy-MM-dd HH:mm:ss")),
											(String) => string.IsNullOrEmpty(String) ? (DateTime?)null : DateTime.Parse(String));

			// Named colours round-trip by name and others as "#RRGGBB", so the alpha channel is
			// not kept.
			RegisterType(typeof(Color), (Value) => ColorTranslator.ToHtml((Color)Value),
										(String) => ColorTranslator.FromHtml(String));

			RegisterType(typeof(Color?), (Value) => (((Color?)Value) == null ? "" : ColorTranslator.ToHtml(((Color?)Value).Value)),
										 (String) => string.IsNullOrEmpty(String) ? (Color?)null : ColorTranslator.FromHtml(String));
		}
		/// <summary>
		/// Loads all settings, calling PreLoad() before and PostLoad() after. Any settings not found will keep their current values as defaults.
		/// </summary>
		public void Load()
		{
			// Cleanup runs even when PreLoad throws, so it must cope with state that was never set
			// up.
			try
			{
				PreLoad();

				LoadAllSettings();

				PostLoad();
			}
			finally
			{
				Cleanup();
			}
		}
		/// <summary>
		/// Saves all settings, calling PreSave() before and PostSave() after.
		/// </summary>
		public void Save()
		{
			try
			{
				PreSave();

				SaveAllSettings();
				
				PostSave();
			}
			finally
			{
				Cleanup();
			}
		}
		/// <summary>
		/// Loads all fields and properties marked with the setting attribute.
		/// </summary>
		private void LoadAllSettings()
		{
			// The member's current value is passed as the default, so a setting missing from the
			// store leaves the member unchanged.
			Action<FieldInfo, CSettingAttribute> FieldAction = (FieldInfo, Setting) =>
			{
				string Name = Setting.Name ?? FieldInfo.Name;
				System.Type Type = FieldInfo.FieldType;
				object CurrentValue = FieldInfo.GetValue(this);
				string DefaultValue = ValueToString(CurrentValue, Type);
				string StoredText = LoadSetting(Name, DefaultValue);
				// A stored value that fails to parse leaves the member's current value.
				object Value = StringToValue(StoredText, Type, CurrentValue);
				FieldInfo.SetValue(this, Value);
			};
			Action<PropertyInfo, CSettingAttribute> PropertyAction = (PropertyInfo, Setting) =>
			{
				string Name = Setting.Name ?? PropertyInfo.Name;
				System.Type Type = PropertyInfo.PropertyType;
				// Only properties with both a getter and a setter can be settings; a read-only or
				// write-only property with the attribute throws here or at SetValue, and that
				// exception is not caught.
				object CurrentValue = PropertyInfo.GetValue(this, null);
				string DefaultValue = ValueToString(CurrentValue, Type);
				string StoredText = LoadSetting(Name, DefaultValue);
				// As with fields, an unparseable string leaves the property's current value.
				object Value = StringToValue(StoredText, Type, CurrentValue);
				PropertyInfo.SetValue(this, Value, null);
			};
			
			ForEachSetting(FieldAction, PropertyAction);
		}
		/// <summary>
		/// Saves all fields and properties marked with the setting attribute.
		/// </summary>
		private void SaveAllSettings()
		{
			Action<FieldInfo, CSettingAttribute> FieldAction = (FieldInfo, Setting) =>
			{
				string Name = Setting.Name ?? FieldInfo.Name;
				System.Type Type = FieldInfo.FieldType;
				object Value = FieldInfo.GetValue(this);
				string Text = ValueToString(Value, Type);
				SaveSetting(Name, Text);
			};
			Action<PropertyInfo, CSettingAttribute> PropertyAction = (PropertyInfo, Setting) =>
			{
				string Name = Setting.Name ?? PropertyInfo.Name;
				System.Type Type = PropertyInfo.PropertyType;
				object Value = PropertyInfo.GetValue(this, null);
				string Text = ValueToString(Value, Type);
				SaveSetting(Name, Text);
			};
			
			ForEachSetting(FieldAction, PropertyAction);
		}
		/// <summary>
		/// Executes the requested actions on all the settings in the settings object that have the proper attribute assigned.
		/// </summary>
		/// <param name="FieldAction">The action to map to all field settings.</param>
		/// <param name="PropertyAction">The action to map to all property settings.</param>
		private void ForEachSetting(Action<FieldInfo, CSettingAttribute> FieldAction, Action<PropertyInfo, CSettingAttribute> PropertyAction)
		{
			// Members are visited in the order reflection returns them, which is not guaranteed,
			// so stores must not rely on settings being read or written in a fixed sequence.
			// Private members of base classes are not returned.
			foreach (MemberInfo MemberInfo in this.GetType().GetMembers(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				object[] Attributes = MemberInfo.GetCustomAttributes(typeof(CSettingAttribute), false);
				// The attribute is looked up without inheritance, so a setting overridden in a
				// derived class must carry its own attribute.
				CSettingAttribute Setting = Attributes.Length > 0 ? Attributes[0] as CSettingAttribute : null;

				if (Setting != null)
				{
					FieldInfo FieldInfo = MemberInfo as FieldInfo;
					if (FieldInfo != null)
					{
						FieldAction(FieldInfo, Setting);
					}

					PropertyInfo PropertyInfo = MemberInfo as PropertyInfo;
					if (PropertyInfo != null)
					{
						PropertyAction(PropertyInfo, Setting);
					}
				}
			}
		}
		/// <summary>
		/// Registers a new mapping of functions from a type to a string and from a string to a type.
		/// </summary>
		/// <param name="Type">The type to map to and from a string representation.</param>
		/// <param name="ValueToString">The function to convert an instance of the type to a string.</param>
		/// <param name="StringToValue">The function to convert a string to an instance of the type.</param>
		private void RegisterType(Type Type, Func<object, string> ValueToString, Func<string, object> StringToValue)
		{
			// A later registration for the same type replaces the earlier one instead of throwing.
			ValueToStringMap[Type] = ValueToString;
			StringToValueMap[Type] = StringToValue;
		}
		/// <summary>
		/// Converts an object of the requested type to a string form.
		/// </summary>
		/// <param name="Value">The value to convert to a string.</param>
		/// <param name="Type">The type of the value being converted.</param>
		/// <returns>The string representation of the value; a failed conversion throws, so nothing is saved in its place.</returns>
		private string ValueToString(object Value, System.Type Type)
		{
			try
			{
				// Null always maps to the empty string, before and regardless of the type's
				// converter.
				if (Value == null)
				{
					return "";
				}

				return ValueToStringMap[Type](Value);
			}
			catch (Exception Error)
			{
				throw new Exception("Unable to convert setting of type \"" + Type + "\" into text!", Error);
			}
		}
		/// <summary>
		/// Converts a string to an object of the requested type.
		/// </summary>
		/// <param name="String">The string to convert to an object.</param>
		/// <param name="Type">The type of the value that will be returned.</param>
		/// <param name="CurrentValue">The value returned when the conversion fails.</param>
		/// <returns>If the conversion succeeds, the object representation of the string, else CurrentValue.</returns>
		private object StringToValue(string String, Type Type, object CurrentValue)
		{
			try
			{
				// A null string means no value at all and yields null without calling the
				// converter, whereas the empty string is handed to the converter.
				if (String == null)
				{
					return null;
				}

				return StringToValueMap[Type](String);
			}
			catch
			{
				return CurrentValue;
			}
		}
	}
}

/*
 * Saves and loads the attributed fields of a certificate object as one encrypted stream, using
 * Rijndael with the key and initializer from a CCertificateKey. Save finds fields marked with
 * CFieldAttribute by reflection on the runtime type. For each field it writes a start marker, the
 * field name and a value encoded by the writer registered for that field's type, and it ends the
 * stream with an end marker. Load decrypts the stream, reads the entries in order and sets each
 * field by name until it reaches the end marker. Key must be set before either call, because both
 * dereference it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace BELRATIA.Security
{
	/// <summary>
	/// Encrypted serializer for small objects. 
	/// </summary>

	public class CCertificate
	{
		/// <summary>
		/// These markers frame each entry and close the stream. Load compares every leading int
		/// with them to detect bad or wrongly decrypted data.
		/// </summary>
		const int StartTag = 322420958;
		const int EndTag = 322428589;

		/// <summary>
		/// Constructor.
		/// </summary>

		public CCertificate()
		{
			Readers = new Dictionary<Type,Func<Stream,object>>();
			Writers = new Dictionary<Type,Action<Stream,object>>();

			// Lookups use the exact field type, so a field of any type not registered here makes
			// Save or Load throw.
			RegisterType(typeof(Boolean),(Stream) => ReadBool(Stream),(Stream,Value) => WriteBool(Stream,(Boolean) Value));
			RegisterType(typeof(Int16),(Stream) => ReadShort(Stream),(Stream,Value) => WriteShort(Stream,(Int16) Value));
			RegisterType(typeof(Int32),(Stream) => ReadInt(Stream),(Stream,Value) => WriteInt(Stream,(Int32) Value));
			RegisterType(typeof(Int64),(Stream) => ReadLong(Stream),(Stream,Value) => WriteLong(Stream,(Int64) Value));
			RegisterType(typeof(Single),(Stream) => ReadFloat(Stream),(Stream,Value) => WriteFloat(Stream,(Single) Value));
			RegisterType(typeof(Double),(Stream) => ReadDouble(Stream),(Stream,Value) => WriteDouble(Stream,(Double) Value));
			RegisterType(typeof(String),(Stream) => ReadString(Stream),(Stream,Value) => WriteString(Stream,(String) Value));
			RegisterType(typeof(DateTime),(Stream) => ReadDateTime(Stream),(Stream,Value) => WriteDateTime(Stream,(DateTime) Value));
			RegisterType(typeof(TimeSpan),(Stream) => ReadTimeSpan(Stream),(Stream,Value) => WriteTimeSpan(Stream,(TimeSpan) Value));
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="Key">Certificate key.</param>

		public CCertificate(CCertificateKey Key): this()
		{
			// The parameterless constructor leaves the key null, so it must be assigned through
			// Key before Load or Save.
			_Key = Key;
		}

		/// <summary>
		/// Load certificate from file.
		/// </summary>
		/// <param name="FileName">Name of the file to load, including any complete path.</param>

		public void Load(String FileName)
		{
			using(FileStream Stream = new FileStream(FileName,FileMode.Open,FileAccess.Read))
				Load(Stream);
		}

		/// <summary>
		/// Load certificate from byte array.
		/// </summary>
		/// <param name="Data">Byte array to load.</param>

		public void Load(byte[] Data)
		{
			using(MemoryStream Stream = new MemoryStream(Data,false))
				Load(Stream);
		}

		/// <summary>
		/// Load certificate from stream.
		/// </summary>
		/// <param name="Stream">Stream to load.</param>

		public void Load(Stream Stream)
		{
			// The map is keyed by stored name, so Load can match entries in any order.
			Dictionary<String,FieldInfo> FieldInfoMap = GetFieldInfoMap();

			using(Rijndael RijndaelStream = Rijndael.Create())
			{
				using(CryptoStream CryptoStream = new CryptoStream(Stream,RijndaelStream.CreateDecryptor(_Key.Key,_Key.Initializer),CryptoStreamMode.Read))
				{
					// Each pass reads one entry. Anything other than a start or end marker throws.
					while(true)
					{
						int Data;
						if((Data = ReadInt(CryptoStream))==EndTag)
							break;
						if(Data!=StartTag)
							throw new Exception("Bad certificate, data has been corrupted!");

						string Name = ReadString(CryptoStream);
						// A stored name with no matching field throws, while fields missing from
						// the stream keep their current values.
						FieldInfo FieldInfo = FieldInfoMap.ContainsKey(Name)?FieldInfoMap[Name]:null;
						if(FieldInfo==null)
							throw new Exception("Unsupported field \""+Name+"\" in certificate!");

						Func<Stream,object> Reader = null;
						if(!Readers.TryGetValue(FieldInfo.FieldType,out Reader))
							throw new Exception(@"Unsupported field type """+FieldInfo.FieldType+@""" in certificate!");
						// The reader returns a boxed value that SetValue writes into this object's
						// field.
						FieldInfo.SetValue(this,Reader(CryptoStream));
					}
				}
			}
		}

		/// <summary>
		/// Save certificate to file.
		/// </summary>
		/// <param name="FileName">Name of file to save, including any complete path.</param>

		public void Save(string FileName)
		{
			// FileMode.Create overwrites any existing file.
			using(FileStream Stream = new FileStream(FileName,FileMode.Create,FileAccess.Write))
				Save(Stream);
		}

		/// <summary>
		/// Save certificate to byte array.
		/// </summary>
		/// <param name="Data">Byte array reference to save.</param>

		public void Save(ref byte[] Data)
		{
			using(MemoryStream Stream = new MemoryStream())
			{
				Save(Stream);
				// MemoryStream.ToArray still returns the bytes after the stream has been closed,
				// which disposing the CryptoStream inside Save can do.
				Data = Stream.ToArray();
			}
		}

		/// <summary>
		/// Save certificate to stream.
		/// </summary>
		/// <param name="Stream">Stream to save.</param>

		public void Save(Stream Stream)
		{
			Dictionary<String,FieldInfo> FieldInfoMap = GetFieldInfoMap();

			using(Rijndael RijndaelStream = Rijndael.Create())
			{
				using(CryptoStream CryptoStream = new CryptoStream(Stream,RijndaelStream.CreateEncryptor(_Key.Key,_Key.Initializer),CryptoStreamMode.Write))
				{
					// The order of entries follows dictionary enumeration. Load does not depend on
					// it.
					foreach(KeyValuePair<String,FieldInfo> FieldInfo in FieldInfoMap)
					{
						string Name = FieldInfo.Key;
						FieldInfo Value = FieldInfo.Value;
						Action<Stream,object> Writer = null;
						if(!Writers.TryGetValue(Value.FieldType,out Writer))
							throw new Exception(@"Unsupported field type """+Value.FieldType+@""" in certificate!");
						// An Int32 field named "Age" becomes 4 marker bytes, a 4-byte length of 3,
						// 3 name bytes and 4 value bytes, which is 15 bytes before encryption.
						WriteInt(CryptoStream,StartTag);
						WriteString(CryptoStream,Name);
						Writer(CryptoStream,Value.GetValue(this));
					}
					WriteInt(CryptoStream,EndTag);
					// This writes the final padded block, so the end marker reaches the output.
					CryptoStream.FlushFinalBlock();
				}
			}
		}

		/// <summary>
		/// A single Stream.Read call must return all Length bytes, otherwise this throws. A length
		/// of zero or less returns null.
		/// </summary>
		private byte[] Read(Stream Stream,int Length)
		{
			if(Length>0)
			{
				byte[] Data = new byte[Length];
				int Read = Stream.Read(Data,0,Length);
				if(Length!=Read)
					throw new Exception("Byte miscount! Expected "+Length+", got "+Read+"!");
				return Data;
			}
			else return null;
		}

		/// <summary>
		/// A bool is stored as a 4-byte int, and any nonzero value reads back as true.
		/// </summary>
		private bool ReadBool(Stream Stream)
		{
			// BitConverter uses the machine's byte order, both here and in the writers.
			return BitConverter.ToInt32(Read(Stream,4),0)!=0;
		}

		private Int16 ReadShort(Stream Stream)
		{
			return BitConverter.ToInt16(Read(Stream,2),0);
		}

		private Int32 ReadInt(Stream Stream)
		{
			return BitConverter.ToInt32(Read(Stream,4),0);
		}

		private Int64 ReadLong(Stream Stream)
		{
			return BitConverter.ToInt64(Read(Stream,8),0);
		}

		private float ReadFloat(Stream Stream)
		{
			return BitConverter.ToSingle(Read(Stream,4),0);
		}

		private double ReadDouble(Stream Stream)
		{
			return BitConverter.ToDouble(Read(Stream,8),0);
		}

		private string ReadString(Stream Stream)
		{
			// Strings are written as a length prefix followed by UTF-8 bytes. A length of 0, which
			// is how an empty string is written, reads back as "" without a byte read.
			int Length = ReadInt(Stream);
			if(Length>0)
				return Encoding.UTF8.GetString(Read(Stream,Length));
			else return "";
		}

		private DateTime ReadDateTime(Stream Stream)
		{
			// Only whole seconds survive, because WriteDateTime drops fractions of a second and
			// the DateTime kind.
			return DateTime.Parse(ReadString(Stream));
		}

		private TimeSpan ReadTimeSpan(Stream Stream)
		{
			return TimeSpan.Parse(ReadString(Stream));
		}

		private void Write(Stream Stream,byte[] Data)
		{
			// Empty arrays are skipped, which matches ReadString not reading bytes for a length of
			// 0.
			if(Data.Length>0)
				Stream.Write(Data,0,Data.Length);
		}

		private void WriteBool(Stream Stream,bool Value)
		{
			Write(Stream,BitConverter.GetBytes(Value?1:0));
		}

		private void WriteShort(Stream Stream,Int16 Value)
		{
			Write(Stream,BitConverter.GetBytes(Value));
		}

		private void WriteInt(Stream Stream,Int32 Value)
		{
			Write(Stream,BitConverter.GetBytes(Value));
		}

		private void WriteLong(Stream Stream,Int64 Value)
		{
			Write(Stream,BitConverter.GetBytes(Value));
		}

		private void WriteFloat(Stream Stream,float Value)
		{
			Write(Stream,BitConverter.GetBytes(Value));
		}

		private void WriteDouble(Stream Stream,double Value)
		{
			Write(Stream,BitConverter.GetBytes(Value));
		}

		private void WriteString(Stream Stream,string String)
		{
			byte[] Bytes = Encoding.UTF8.GetBytes(String);
			WriteInt(Stream,Bytes.Length);
			Write(Stream,Bytes);
		}

		private void WriteDateTime(Stream Stream,DateTime DateTime)
		{
			WriteString(Stream,DateTime.ToString("yyyy-MM-dd HH:mm:ss"));
		}

		private void WriteTimeSpan(Stream Stream,TimeSpan TimeSpan)
		{
			// TimeSpan.ToString gives the constant format, which TimeSpan.Parse reads back.
			WriteString(Stream,TimeSpan.ToString());
		}

		private Dictionary<String,FieldInfo> GetFieldInfoMap()
		{
			Dictionary<String,FieldInfo> FieldInfoMap = new Dictionary<String,FieldInfo>();

			// This collects public and non-public instance fields of the runtime type. Only fields
			// carrying CFieldAttribute are kept.
			foreach(FieldInfo FieldInfo in GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic))
			{
				object[] Attributes = FieldInfo.GetCustomAttributes(typeof(CFieldAttribute),false);
				for(int Loop=0;Loop<Attributes.Length;Loop++)
				{
					CFieldAttribute CertificateField = (CFieldAttribute) Attributes[Loop];
					// A null or blank attribute name falls back to the field name. For example, a
					// blank attribute on a field named _Age stores it as "_Age".
					string Name = (CertificateField.Name??"").Trim();
					if(Name=="")
						Name = FieldInfo.Name;
					// When two fields share a name, the later one replaces the earlier one in the
					// map.
					FieldInfoMap[Name] = FieldInfo;
					// Only the first CFieldAttribute on a field is used.
					break;
				}
			}

			return FieldInfoMap;
		}

		private void RegisterType(Type Type,Func<Stream,object> Reader,Action<Stream,object> Writer)
		{
			// Registering a type again replaces its reader and writer.
			Readers[Type] = Reader;
			Writers[Type] = Writer;
		}

		private Dictionary<Type,Func<Stream,object>> Readers;
		private Dictionary<Type,Action<Stream,object>> Writers;

		/// <summary>
		/// Gets or sets the certificate key.
		/// </summary>
		/// <seealso cref="CCertificateKey"/>

		public CCertificateKey Key
		{
			get
			{
				return _Key;
			}
			set
			{
				_Key = value;
			}
		}
		private CCertificateKey _Key;
	}
}

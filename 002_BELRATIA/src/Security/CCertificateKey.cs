using System.Security.Cryptography;
using System.Xml;

namespace BELRATIA.Security
{
	/// <summary>
	/// Certificate key container used by certificate objects.
	/// </summary>
	/// <seealso cref="BELRATIA.Security.CCertificate"/>

	public class CCertificateKey
	{
		private const string TagRoot = "ck";
		private const string TagKey = "ckk";
		private const string TagInitializer = "cki";
		private const string TagValue = "v";

		/// <summary>
		/// Constructor.
		/// </summary>

		public CCertificateKey()
		{
			// Rijndael.Create produces a random key and IV, so a key built with no arguments is
			// new each time.
			Rijndael = Rijndael.Create();
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="Xml">Certificate Xml document.</param>

		public CCertificateKey(string Xml):this()
		{
			SetXml(Xml);
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="Key">Certificate key.</param>
		/// <param name="Initializer">Certificate initializer.</param>

		public CCertificateKey(byte[] Key,byte[] Initializer):this()
		{
			// Rijndael validates the sizes here; a key or IV of unsupported length throws.
			Rijndael.Key = Key;
			Rijndael.IV = Initializer;
		}

		private string GetXml()
		{
			XmlDocument XmlDocument = new XmlDocument();
			XmlElement Root = XmlDocument.CreateElement(TagRoot);
			XmlDocument.AppendChild(Root);

			{
				XmlAttribute Attribute = XmlDocument.CreateAttribute(TagValue);
				// Base64 without line breaks, so the value fits on one attribute line.
				Attribute.Value = System.Convert.ToBase64String(Key,System.Base64FormattingOptions.None);
				XmlElement Node = XmlDocument.CreateElement(TagKey);
				Node.Attributes.Append(Attribute);
				Root.AppendChild(Node);
			}
			{
				XmlAttribute Attribute = XmlDocument.CreateAttribute(TagValue);
				Attribute.Value = System.Convert.ToBase64String(Initializer,System.Base64FormattingOptions.None);
				XmlElement Node = XmlDocument.CreateElement(TagInitializer);
				Node.Attributes.Append(Attribute);
				Root.AppendChild(Node);
			}
			// Shape: root "ck", with children "ckk" and "cki", each holding its Base64 value in
			// attribute "v".
			return XmlDocument.InnerXml;
		}

		private void SetXml(string Xml)
		{
			// Cleared first so the Xml getter rebuilds from the actual key, even when the input is
			// partial.
			_Xml = null;
			XmlDocument XmlDocument = new XmlDocument();
			// No resolver, so DTDs and external entities are not fetched while loading.
			XmlDocument.XmlResolver = null;
			XmlDocument.LoadXml(Xml);
			XmlNode Root = XmlDocument.SelectSingleNode(TagRoot);
			// A missing root, node or attribute leaves the current key and IV unchanged, without
			// an error.
			if(Root==null)
				return;
			{
				XmlNode Node = Root.SelectSingleNode(TagKey);
				if(Node!=null)
				{
					XmlAttribute Attribute = Node.Attributes[TagValue];
					if(Attribute!=null)
						Key = System.Convert.FromBase64String(Attribute.Value);
				}
			}
			{
				XmlNode Node = Root.SelectSingleNode(TagInitializer);
				if(Node!=null)
				{
					XmlAttribute Attribute = Node.Attributes[TagValue];
					if(Attribute!=null)
						Initializer = System.Convert.FromBase64String(Attribute.Value);
				}
			}
		}

		private string _Xml;
		private Rijndael Rijndael;

		/// <summary>
		/// Gets or sets certificate Xml document.
		/// </summary>
		/// <remarks>
		/// You can use this property to retrieve all the keys and initializers from a Xml document and store them externally.
		/// </remarks>

		public string Xml
		{
			get
			{
				// Built lazily and cached; the Key and Initializer setters clear the cache.
				return _Xml??(_Xml = GetXml());
			}
			set
			{
				SetXml(value);
			}
		}

		/// <summary>
		/// Gets or sets the byte array key to be used in encryption and decryption.
		/// </summary>

		public byte[] Key
		{
			get
			{
				// Rijndael returns a copy, so changing the returned array does not change the key.
				return Rijndael.Key;
			}
			set
			{
				_Xml = null;
				Rijndael.Key = value;
			}
		}

		/// <summary>
		/// Gets or sets the byte array initializer to be used in encryption and decryption.
		/// </summary>

		public byte[] Initializer
		{
			get
			{
				return Rijndael.IV;
			}
			set
			{
				_Xml = null;
				Rijndael.IV = value;
			}
		}
	}
}

/*
 * Holds one named table of display texts keyed by string. It is filled from XML whose language
 * element carries a name attribute and child text elements with key and value attributes. The file
 * and stream loaders parse the document and hand its root language element to LoadXml, which adds
 * to the existing entries rather than replacing them. Lookups through the indexer fall back to a
 * dollar-prefixed key.
 */
namespace BELRATIA.Language
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;
    using BELRATIA.Xml;

    public class CLanguage : IXmlLoadable
    {
        public CLanguage()
        {
            this.Map = new Dictionary<string, string>();
        }

        public CLanguage(String FileName)
            : this()
        {
            this.Load(FileName);
        }

        public CLanguage(Stream Stream)
            : this()
        {
            this.Load(Stream);
        }

        public CLanguage(XmlNode Node)
            : this()
        {
            this.LoadXml(Node);
        }

        public void Clear()
        {
            this.Map.Clear();
        }

        public void Add(String Key, String Value)
        {
            this.Map[Key] = Value;
        }

        public void Remove(String Key)
        {
            this.Map.Remove(Key);
        }

        public void Load(String FileName)
        {
            using (FileStream Stream = new FileStream(FileName, FileMode.Open, FileAccess.Read))
            {
                this.Load(Stream);
            }
        }

        public void Load(Stream Stream)
        {
            using (XmlTextReader Reader = new XmlTextReader(Stream))
            {
                XmlDocument Document = new XmlDocument();

                Document.Load(Reader);
                XmlNode LanguageNode = Document.SelectSingleNode("language");

                if (LanguageNode == null)
                {
                    throw new Exception("Could not find a \"language\" node!");
                }

                this.LoadXml(LanguageNode);
            }
        }

        public void LoadXml(XmlNode Node)
        {
            if (Node.Name != "language")
            {
                throw new Exception("Node is not a \"language\" node!");
            }

            XmlElement NodeElement = Node as XmlElement;

            if (NodeElement == null)
            {
                throw new Exception("Node is not a \"language\" element!");
            }

            // GetAttribute returns an empty string for a missing attribute, so a language element
            // without a name gets an empty Name.
            this._Name = NodeElement.GetAttribute("name");

            foreach (XmlNode TextNode in Node.SelectNodes("text"))
            {
                XmlElement TextElement = TextNode as XmlElement;

                if (TextElement != null)
                {
                    String Key = TextElement.GetAttribute("key");
                    String Value = TextElement.GetAttribute("value");

                    // A repeated key keeps the value read last. Keys from earlier loads stay
                    // unless Clear is called.
                    this.Map[Key] = Value;
                }
            }
        }

        public String Name
        {
            get
            {
                return this._Name;
            }
        }

        public String this[String Key]
        {
            get
            {
                String Value = "";

                // Example: for an unknown key Save the indexer returns $Save. This is the same
                // marker form CProbe looks for in control texts, so untranslated controls stay
                // recognisable.
                if (this.Map.TryGetValue(Key, out Value) == false)
                {
                    return '$' + Key;
                }

                return Value;
            }
        }

        private Dictionary<string, string> Map;
        private String _Name = "";
    }
}

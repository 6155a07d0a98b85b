/*
 * Keeps loaded languages in a dictionary keyed by each language's Name. It is filled from XML
 * whose root is either a single language element or a languages element containing several. The
 * file and stream loaders find that root and pass it to LoadXml, which picks the matching private
 * loader by node name; each language element is parsed by a new CLanguage and added. The indexer
 * returns null for an unknown name instead of throwing.
 */
namespace BELRATIA.Language
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;
    using BELRATIA.Xml;

    public class CLanguageCollection : IXmlLoadable
    {
        public CLanguageCollection()
        {
            this.Languages = new Dictionary<string, CLanguage>();
        }

        public CLanguageCollection(String FileName)
            : this()
        {
            this.Load(FileName);
        }

        public CLanguageCollection(Stream Stream)
            : this()
        {
            this.Load(Stream);
        }

        public CLanguageCollection(XmlNode Node)
            : this()
        {
            this.LoadXml(Node);
        }

        public void Clear()
        {
            this.Languages.Clear();
        }

        /// <summary>
        /// A language with the same Name replaces the stored one, so of several languages with
        /// equal or missing names only the last one loaded remains.
        /// </summary>
        public void Add(CLanguage Language)
        {
            this.Languages[Language.Name] = Language;
        }

        public void Remove(String Name)
        {
            this.Languages.Remove(Name);
        }

        /// <summary>
        /// Removal goes by Name, so it removes whatever language is stored under that name, even a
        /// different instance.
        /// </summary>
        public void Remove(CLanguage Language)
        {
            this.Languages.Remove(Language.Name);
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

                // The single-language root is tried first; a languages root is looked for only
                // when it is absent.
                XmlNode LanguageNode = Document.SelectSingleNode("language");

                if (LanguageNode != null)
                {
                    this.LoadXml(LanguageNode);
                    return;
                }

                XmlNode LanguagesNode = Document.SelectSingleNode("languages");

                if (LanguagesNode != null)
                {
                    this.LoadXml(LanguagesNode);
                    return;
                }

                throw new Exception("Could not find a \"language\" or \"languages\" node!");
            }
        }

        public void LoadXml(XmlNode Node)
        {
            switch (Node.Name)
            {
                case "language":
                    {
                        this.LoadLanguageXml(Node);
                    }
                    return;

                case "languages":
                    {
                        this.LoadLanguagesXml(Node);
                    }
                    return;
            }

            throw new Exception("Node is not a \"language\" or \"languages\" node!");
        }

        private void LoadLanguageXml(XmlNode Node)
        {
            this.Add(new CLanguage(Node));
        }

        /// <summary>
        /// Only direct children named language are read; other child elements are ignored.
        /// </summary>
        private void LoadLanguagesXml(XmlNode Node)
        {
            foreach (XmlNode LanguageNode in Node.SelectNodes("language"))
            {
                this.Add(new CLanguage(LanguageNode));
            }
        }

        public CLanguage this[String Name]
        {
            get
            {
                CLanguage Language = null;

                if (this.Languages.TryGetValue(Name, out Language) == false)
                {
                    return null;
                }

                return Language;
            }
        }

        private Dictionary<string, CLanguage> Languages;
    }
}

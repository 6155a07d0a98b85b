namespace BELRATIA.Xml
{
    using System;
    using System.IO;
    using System.Xml;

    /// <summary>
    /// Loads itself from an XML file, stream or node.
    /// </summary>
    public interface IXmlLoadable
    {
        void Load(String FileName);

        void Load(Stream Stream);

        void LoadXml(XmlNode Node);
    }
}

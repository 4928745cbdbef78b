using System.Text;
using System.Xml;

namespace VelsaLin
{
    /// <summary>
    /// Writes the settings and configuration files as UTF-8 XML and reads elements back from
    /// their text by tag name.
    /// </summary>
    class XMLmanager
    {
        private XmlTextWriter writer;

        /// <summary>
        /// Returns the inner text of the first element with that name, or "" when there is none.
        /// </summary>
        public static string GetElementByName(string xmlText, string name)
        {
            XmlNodeList list = GetElementsByName(xmlText, name);
            if (list.Count == 0)
            {
                return "";
            }
            return list.Item(0).InnerText;
        }

        public static XmlNodeList GetElementsByName(string xmlText, string name)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmlText);
            return doc.GetElementsByTagName(name);
        }

        public void StartFileDoc(string path, string comment, string rootName)
        {
            this.writer = new XmlTextWriter(path, new UTF8Encoding(false));
            this.writer.Formatting = Formatting.Indented;
            this.writer.WriteStartDocument();
            this.writer.WriteComment(comment);
            this.writer.WriteStartElement(rootName);
        }

        public void WriteStartElement(string prefix, string localName, string ns)
        {
            this.writer.WriteStartElement(prefix, localName, ns);
        }

        public void WriteElement(string name, string value)
        {
            this.writer.WriteElementString(name, value);
        }

        public void WriteEndElement()
        {
            this.writer.WriteEndElement();
        }

        public void EndFileDoc()
        {
            this.writer.WriteEndElement();
            this.writer.WriteEndDocument();
            this.writer.Close();
        }
    }
}

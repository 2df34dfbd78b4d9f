using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Drararel.Framework.Core.XML
{
    /// <summary>
    /// XML serialization helpers: no XML declaration, no xsi/xsd namespace declarations, and the
    /// root's namespace as the default one, so elements in it carry no prefix.
    /// </summary>
    public static class XmlUtils
    {
        private static string Serializar(object objeto, bool indentar)
        {
            var namespaces = new XmlSerializerNamespaces();
            var raiz = (XmlRootAttribute)Attribute.GetCustomAttribute(objeto.GetType(), typeof(XmlRootAttribute));
            namespaces.Add(string.Empty, raiz?.Namespace ?? string.Empty);
            var settings = new XmlWriterSettings { OmitXmlDeclaration = true, Indent = indentar, Encoding = new UTF8Encoding(false) };
            using (var texto = new StringWriter())
            using (var writer = XmlWriter.Create(texto, settings))
            {
                new XmlSerializer(objeto.GetType()).Serialize(writer, objeto, namespaces);
                writer.Flush();
                return texto.ToString();
            }
        }

        public static string ToXML(this object objeto) => Serializar(objeto, true);

        public static string ToXMLWithoutSpaces(this object objeto) => Serializar(objeto, false);

        public static object ToObject(string xml, Type tipo)
        {
            using (var reader = new StringReader(xml))
                return new XmlSerializer(tipo).Deserialize(reader);
        }

        /// <summary>Indented copy of the XML; text that is not XML is returned as it is.</summary>
        public static string FormatXml(string xml)
        {
            if (string.IsNullOrWhiteSpace(xml)) return xml;
            try { return XDocument.Parse(xml).ToString(); }
            catch (XmlException) { return xml; }
        }

        /// <summary>Removes every element with the given local name (and its content) from the XML.</summary>
        public static string RemoveTag(string tag, string xml)
        {
            var documento = XDocument.Parse(xml);
            documento.Descendants().Where(e => e.Name.LocalName == tag).ToList().ForEach(e => e.Remove());
            return documento.ToString(SaveOptions.DisableFormatting);
        }

        public static string RemoveTag(string tag, XmlDocument xml) => RemoveTag(tag, xml.OuterXml);

        public static XmlElement ToXmlElement(this XElement element)
        {
            var documento = new XmlDocument();
            documento.Load(element.CreateReader());
            return documento.DocumentElement;
        }
    }
}

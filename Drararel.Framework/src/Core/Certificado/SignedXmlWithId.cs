using System.Security.Cryptography.Xml;
using System.Xml;
namespace Drararel.Framework.Core.Certificado
{
    public class SignedXmlWithId : SignedXml
    {
        public SignedXmlWithId(XmlDocument xml)
            : base(xml)
        {
        }

        public SignedXmlWithId(XmlElement xmlElement)
            : base(xmlElement)
        {
        }

        /// <summary>
        /// When the base lookup returns null, every element is scanned in document order for an
        /// "Id" or "id" attribute equal to id. A single match is returned; if none or more than one match, null.
        /// </summary>
        public override XmlElement GetIdElement(XmlDocument doc, string id)
        {
            var elem = base.GetIdElement(doc, id);
            if (elem == null)
            {
                var nl = doc.GetElementsByTagName("*");
                var enu = nl.GetEnumerator();
                while (enu.MoveNext())
                {
                    var node = enu.Current as XmlElement;
                    if (node != null && (node.HasAttribute("Id") && node.Attributes["Id"].Value == id || node.HasAttribute("id") && node.Attributes["id"].Value == id))
                    {
                        if (elem != null)
                            return null;
                        elem = node;
                    }
                }
            }
            return elem;
        }
    }
}

/*
 * Extends SignedXml's reference lookup. When the base method finds no element, it scans every
 * element that has an attribute literally named Id for an ordinal match.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Security.Cryptography.Xml;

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
        /// The fallback returns the single matching element. It returns null when nothing matches,
        /// and also when two or more elements share the id, so a reference never resolves to an
        /// ambiguous element.
        /// </summary>
        public override XmlElement GetIdElement(XmlDocument doc, string id)
        {
            var elem = base.GetIdElement(doc, id);
            if (elem == null)
            {
                var nodes = doc.SelectNodes("//*[@Id]");
                if (nodes != null)
                {
                    foreach (XmlNode node in nodes)
                    {
                        if (node is XmlElement candidate && string.Equals(candidate.GetAttribute("Id"), id, System.StringComparison.Ordinal))
                        {
                            if (elem != null)
                            {
                                return null;
                            }

                            elem = candidate;
                        }
                    }
                }
            }

            return elem;
        }
    }
}

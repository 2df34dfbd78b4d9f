/*
 * Root of the accident-report document: an eSocial element in the event namespace that wraps
 * evtCAT.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2210
{
    [Serializable()]
    [XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtCAT/v_S_01_03_00")]
    public class Xml_S2210
    {
        /// <summary>
        /// Building the event here gives a new root its child element without further setup.
        /// </summary>
        public Xml_S2210()
        {
            this.EventoCAT = new EventoCAT();
        }

        [XmlAttribute(AttributeName = "AtributoNamespace")]
        public string AtributoNamespace { get { return "http://www.esocial.gov.br/schema/evt/evtCAT/v_S_01_03_00"; } }

        [XmlElement(ElementName = "evtCAT")]
        public EventoCAT EventoCAT { get; set; }
    }

}

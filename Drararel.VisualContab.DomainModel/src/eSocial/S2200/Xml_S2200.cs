/*
 * Wraps the S-2200 admission event in an eSocial root for XmlSerializer, writing it as evtAdmissao
 * in the event's namespace.
 */
using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using System;
using System.Text.Json.Serialization;
using System.Xml;
using System.Xml.Serialization;


namespace Drararel.VisualContab.DomainModel.eSocial.S2200
{
    [Serializable]
    [XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtAdmissao/v_S_01_03_00")]
    public class Xml_S2200
    {
        [XmlAttribute(AttributeName = "AtributoNamespace")]
        public string AtributoNamespace
        {
            // Returns the same namespace text as the XmlRoot attribute; there is no setter, so it
            // cannot be changed.
            get { return "http://www.esocial.gov.br/schema/evt/evtAdmissao/v_S_01_03_00"; }
        }

        [XmlElement(ElementName = "evtAdmissao")]
        public EventoAdmissao EventoAdmissao { get; set; }

        public Xml_S2200()
        {
            EventoAdmissao = new EventoAdmissao();
        }
    }
}

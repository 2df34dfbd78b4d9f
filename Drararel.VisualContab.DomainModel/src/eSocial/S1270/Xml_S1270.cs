/*
 * Gives XmlSerializer the eSocial root for the S-1270 non-port casual worker hiring event, placed
 * in that event's schema namespace.
 */
using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using System;
using System.Text.Json.Serialization;
using System.Xml;
using System.Xml.Serialization;


namespace Drararel.VisualContab.DomainModel.eSocial.S1270
{
    /// <summary>
    /// Root element; the child element name is evtContratAvNP.
    /// </summary>
    [Serializable]
    [XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtContratAvNP/v_S_01_03_00")]
    public class Xml_S1270
    {
        [XmlElement(ElementName = "evtContratAvNP")]
        public EventoContratacaoAvulsoNaoPortuario EventoContratacaoAvulsoNaoPortuario { get; set; }

        public Xml_S1270()
        {
            // Created up front so callers can assign its parts at once; any part left null is
            // omitted from the XML.
            EventoContratacaoAvulsoNaoPortuario = new EventoContratacaoAvulsoNaoPortuario();
        }
    }
}

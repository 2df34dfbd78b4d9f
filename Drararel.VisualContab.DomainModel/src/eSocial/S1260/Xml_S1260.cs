/*
 * Wraps the S-1260 rural production sale event in an eSocial root element for XmlSerializer, which
 * writes it as evtComProd in the event's namespace.
 */
using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using System;
using System.Text.Json.Serialization;
using System.Xml;
using System.Xml.Serialization;


namespace Drararel.VisualContab.DomainModel.eSocial.S1260
{
    [Serializable]
    [XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtComProd/v_S_01_03_00")]
    public class Xml_S1260
    {
        [XmlElement(ElementName = "evtComProd")]
        public EventoComercializacaoProducaoRural EventoComercializacaoProducaoRural { get; set; }

        public Xml_S1260()
        {
            // Callers can set the event's parts without creating it first.
            EventoComercializacaoProducaoRural = new EventoComercializacaoProducaoRural();
        }
    }
}

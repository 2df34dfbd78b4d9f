/*
 * Wraps the S-1280 complementary periodic information event in an eSocial root for XmlSerializer,
 * emitted as evtInfoComplPer in the event's namespace.
 */
using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using System;
using System.Text.Json.Serialization;
using System.Xml;
using System.Xml.Serialization;


namespace Drararel.VisualContab.DomainModel.eSocial.S1280
{
    [Serializable]
    [XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtInfoComplPer/v_S_01_03_00")]
    public class Xml_S1280
    {
        [XmlElement("evtInfoComplPer")]
        public EventoInformacaoComplementarPeriodico EventoInformacaoComplementarPeriodico { get; set; }

        public Xml_S1280()
        {
            // Lets callers fill the event's parts without creating it first.
            EventoInformacaoComplementarPeriodico = new EventoInformacaoComplementarPeriodico();
        }
    }
}

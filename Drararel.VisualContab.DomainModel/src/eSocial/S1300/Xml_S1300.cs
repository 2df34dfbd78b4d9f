/*
 * Wraps the S-1300 employer union contribution event in an eSocial root for XmlSerializer, writing
 * it as evtContrSindPatr in its namespace.
 */
using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using System;
using System.Text.Json.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1300
{
    [Serializable]
    [XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtContrSindPatr/v_S_01_03_00")]
    public class Xml_S1300
    {
        [XmlElement("evtContrSindPatr")]
        public EventoContribuicaoPatronal EventoContribuicaoPatronal { get; set; }

        public Xml_S1300()
        {
            // Lets callers set the event's parts without creating it first.
            EventoContribuicaoPatronal = new EventoContribuicaoPatronal();
        }
    }
}

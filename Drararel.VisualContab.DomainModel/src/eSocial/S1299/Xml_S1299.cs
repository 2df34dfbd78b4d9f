/*
 * Wraps the S-1299 closing of periodic events in an eSocial root for XmlSerializer, with the event
 * written as evtFechaEvPer in its namespace.
 */
using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using System;
using System.Text.Json.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1299
{
    [Serializable]
    [XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtFechaEvPer/v_S_01_03_00")]
    public class Xml_S1299
    {
        [XmlElement("evtFechaEvPer")]
        public EventoFechamentoEventoPeriodico EventoFechamentoEventoPeriodico { get; set; }

        public Xml_S1299()
        {
            // Lets callers fill the event, including infoFech, at once.
            EventoFechamentoEventoPeriodico = new EventoFechamentoEventoPeriodico();
        }
    }
}

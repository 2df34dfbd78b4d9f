/*
 * Wraps the S-1298 reopening of periodic events in an eSocial root for XmlSerializer, writing the
 * event as evtReabreEvPer in its namespace.
 */
using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using System;
using System.Text.Json.Serialization;
using System.Xml;
using System.Xml.Serialization;


namespace Drararel.VisualContab.DomainModel.eSocial.S1298
{
    [Serializable]
    [XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtReabreEvPer/v_S_01_03_00")]
    public class Xml_S1298
    {
        [XmlElement("evtReabreEvPer")]
        public EventoReaberturaEventoPeriodico EventoReaberturaEventoPeriodico { get; set; }

        public Xml_S1298()
        {
            // Lets callers set ideEvento and ideEmpregador right away.
            EventoReaberturaEventoPeriodico = new EventoReaberturaEventoPeriodico();
        }
    }
}

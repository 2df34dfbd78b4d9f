/*
 * Maps an R2098 Reinf event onto XML for XmlSerializer: the Reinf root in its schema namespace
 * holds one evtReabreEvPer with an id attribute, an ideEvento period identification and ideContri.
 */
using System;
using System.Xml.Serialization;
using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.Reinf.Base;

namespace Drararel.VisualContab.DomainModel.Reinf.R2098
{
    [Serializable]
    [XmlRoot(ElementName = "Reinf", Namespace = "http://www.reinf.esocial.gov.br/schemas/evtReabreEvPer/v2_01_02")]
    public class Xml_R2098
    {
        public Xml_R2098()
        {
            EventoReabreEventoPeriodico = new EventoReabreEventoPeriodico();
        }

        [XmlElement(ElementName = "evtReabreEvPer")]
        public EventoReabreEventoPeriodico EventoReabreEventoPeriodico { get; set; }
    }

    /// <summary>
    /// Has no constructor, so both child objects stay null and their elements are omitted until the
    /// caller assigns them.
    /// </summary>
    [Serializable]
    public class EventoReabreEventoPeriodico
    {
        [XmlAttribute(AttributeName = "id")]
        public string Id { get; set; }

        [XmlElement(ElementName = "ideEvento", Order = 1)]
        public IdentificacaoEventoPeriodo IdentificacaoEvento { get; set; }

        [XmlElement(ElementName = "ideContri", Order = 2)]
        public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }
    }
}

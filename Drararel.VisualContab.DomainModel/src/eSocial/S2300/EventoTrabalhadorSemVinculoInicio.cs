/*
 * Root and body of the start event for a worker without an employment bond. Xml_S2300 maps to the
 * eSocial root in the evtTSVInicio namespace and creates the event in its constructor. The event
 * starts with its four children null, so ideEvento, ideEmpregador, trabalhador and infoTSVInicio
 * appear only once a caller sets them.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2300
{
    [XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtTSVInicio/v_S_01_03_00")]
    [Serializable]
    public class Xml_S2300
    {
        [XmlElement(ElementName = "evtTSVInicio")]
        public EventoTrabalhadorSemVinculoInicio EventoTrabalhadorSemVinculoInicio { get; set; }

        public Xml_S2300()
        {
            EventoTrabalhadorSemVinculoInicio = new EventoTrabalhadorSemVinculoInicio();
        }
    }

    [Serializable]
    public class EventoTrabalhadorSemVinculoInicio
    {
        /// <summary>
        /// AttributeName matches the property name, so the output is the same as with a bare
        /// XmlAttribute.
        /// </summary>
        [XmlAttribute(AttributeName = "Id")]
        public string Id { get; set; }

        [XmlElement(ElementName = "ideEvento", Order = 1)]
        public IdentificacaoEventoNaoPeriodico IdentificacaoEvento { get; set; }

        [XmlElement(ElementName = "ideEmpregador", Order = 2)]
        public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

        [XmlElement(ElementName = "trabalhador", Order = 3)]
        public Trabalhador Trabalhador { get; set; }

        [XmlElement(ElementName = "infoTSVInicio", Order = 4)]
        public InformacaoTrabalhadorSemVinculoInicio InformacaoTrabalhadorSemVinculoInicio { get; set; }
    }
}

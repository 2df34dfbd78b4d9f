using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1010
{
    /// <summary>
    /// S-1010 – Tabela de Rubricas.
    /// </summary>
    [Serializable]
    [XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtTabRubrica/v_S_01_03_00")]
    public class Xml_S1010
    {
        [XmlElement(ElementName = "evtTabRubrica")]
        public EventoTabelaRubrica EventoTabelaRubrica { get; set; }

        /// <summary>
        /// The event is created on construction so callers can fill its blocks directly.
        /// </summary>
        public Xml_S1010()
        {
            EventoTabelaRubrica = new EventoTabelaRubrica();
        }
    }

    [Serializable]
    public class EventoTabelaRubrica
    {
        /// <summary>
        /// Serialized as the Id attribute of evtTabRubrica.
        /// </summary>
        [XmlAttribute(AttributeName = "Id")]
        public string Id { get; set; }

        [XmlElement(ElementName = "ideEvento", Order = 1)]
        public IdentificacaoEvento IdentificacaoEvento { get; set; }

        [XmlElement(ElementName = "ideEmpregador", Order = 2)]
        public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

        [XmlElement(ElementName = "infoRubrica", Order = 3)]
        public InformacaoRubrica InformacaoRubrica { get; set; }
    }
}

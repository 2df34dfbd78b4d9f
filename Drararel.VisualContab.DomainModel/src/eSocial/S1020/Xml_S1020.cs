using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1020
{
    /// <summary>
    /// S-1020 – Tabela de Lotações Tributárias.
    /// </summary>
    [Serializable]
    [XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtTabLotacao/v_S_01_03_00")]
    public class Xml_S1020
    {
        [XmlElement(ElementName = "evtTabLotacao")]
        public EventoTabelaLotacao EventoTabelaLotacao { get; set; }

        /// <summary>
        /// The event is created on construction so callers can fill its blocks directly.
        /// </summary>
        public Xml_S1020()
        {
            EventoTabelaLotacao = new EventoTabelaLotacao();
        }
    }

    [Serializable]
    public class EventoTabelaLotacao
    {
        /// <summary>
        /// Serialized as the Id attribute of evtTabLotacao.
        /// </summary>
        [XmlAttribute(AttributeName = "Id")]
        public string Id { get; set; }

        [XmlElement(ElementName = "ideEvento", Order = 1)]
        public IdentificacaoEvento IdentificacaoEvento { get; set; }

        [XmlElement(ElementName = "ideEmpregador", Order = 2)]
        public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

        [XmlElement(ElementName = "infoLotacao", Order = 3)]
        public InformacaoLotacao InformacaoLotacao { get; set; }
    }
}

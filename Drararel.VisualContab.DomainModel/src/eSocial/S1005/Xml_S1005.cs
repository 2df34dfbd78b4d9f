using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1005
{
    /// <summary>
    /// S-1005 – Tabela de Estabelecimentos, Obras ou Unidades de Órgãos Públicos.
    /// </summary>
    [Serializable]
    [XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtTabEstab/v_S_01_03_00")]
    public class Xml_S1005
    {
        [XmlElement(ElementName = "evtTabEstab")]
        public EventoTabelaEstabelecimento EventoTabelaEstabelecimento { get; set; }

        /// <summary>
        /// The event is created on construction so callers can fill its blocks directly.
        /// </summary>
        public Xml_S1005()
        {
            EventoTabelaEstabelecimento = new EventoTabelaEstabelecimento();
        }
    }

    [Serializable]
    public class EventoTabelaEstabelecimento
    {
        /// <summary>
        /// Serialized as the Id attribute of evtTabEstab.
        /// </summary>
        [XmlAttribute(AttributeName = "Id")]
        public string Id { get; set; }

        [XmlElement(ElementName = "ideEvento", Order = 1)]
        public IdentificacaoEvento IdentificacaoEvento { get; set; }

        [XmlElement(ElementName = "ideEmpregador", Order = 2)]
        public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

        [XmlElement(ElementName = "infoEstab", Order = 3)]
        public InformacaoEstabelecimento InformacoesEstabelecimento { get; set; }
    }
}

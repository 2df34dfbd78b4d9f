/*
 * Maps the evtRetCons consolidated return XML to objects by element name. RetornoConsolidado is
 * the root, with the id attribute and two child groups. OcorrenciaEvento holds one reported
 * occurrence with its code, description, type and location, all as plain strings.
 */
using Drararel.VisualContab.DomainModel.Reinf.ConsultaRetorno;
using System.Xml.Serialization;

namespace Drararel.VisualContab.Domain.Reinf.ConsultaRetorno
{
    public class OcorrenciaEvento
    {
        [XmlElement(ElementName = "codResp")]
        public string Codigo { get; set; }

        [XmlElement(ElementName = "dscResp")]
        public string Descricao { get; set; }

        [XmlElement(ElementName = "tpOcorr")]
        public string Tipo { get; set; }

        [XmlElement(ElementName = "localErroAviso")]
        public string Localizacao { get; set; }
    }

    /// <summary>
    /// Names the root element, so an XmlSerializer for this type reads and writes documents rooted
    /// at evtRetCons.
    /// </summary>
    [XmlRoot(ElementName = "evtRetCons")]
    public class RetornoConsolidado
    {
        [XmlAttribute(AttributeName = "id")]
        public string Id { get; set; }

        [XmlElement(ElementName = "ideRecRetorno")]
        public IdentificacaoRecebimentoRetorno IdentificacaoRecebimentoRetorno { get; set; }

        [XmlElement(ElementName = "infoRecEv")]
        public InformacaoRecebimentoEvento InformacaoRecebimentoEvento { get; set; }
    }
}

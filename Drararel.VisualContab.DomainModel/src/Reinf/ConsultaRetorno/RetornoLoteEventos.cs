/*
 * Body of the asynchronous batch reply. It holds the contributor identification, the batch status
 * with its occurrence list, the reception data and the returned events. The contributor uses the
 * IdentificacaoEmpregador type from the eSocial namespace.
 */
using Drararel.VisualContab.DomainModel.eSocial;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.ConsultaRetorno
{
    public class RetornoLoteEventos
    {
        [XmlElement(ElementName = "ideContribuinte")]
        public IdentificacaoEmpregador IdentificacaoContribuinte { get; set; }

        [XmlElement(ElementName = "status")]
        public StatusLote Status { get; set; }

        [XmlElement(ElementName = "dadosRecepcaoLote")]
        public DadosRecepcaoLoteAsync DadosRecepcaoLote { get; set; }

        [XmlElement(ElementName = "retornoEventos")]
        public RetornoEvento2 RetornoEventos { get; set; }
    }
}

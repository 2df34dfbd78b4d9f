using System.Xml.Serialization;
using Drararel.VisualContab.DomainModel.eSocial.S5001;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Este evento tem por finalidade enviar o resultado do processamento efetuado pelo ESocial referente aos eventos de remuneração, com o objetivo de proceder ao cálculo da contribuição previdenciária.
    /// </summary>
    public class EventoContribuicaoSocial
    {
        /// <summary>
        /// Serialized as an attribute, not a child element.
        /// </summary>
        [XmlAttribute]
        public string Id { get; set; }

        [XmlElement(ElementName = "ideEvento", Order = 0)]
        public IdentificacaoEventoRetorno IdentificacaoEvento { get; set; }

        /// <summary>
        /// Identificação do contribuinte declarante do evento do eSocial, correspondente ao Empregador.
        /// </summary>
        [XmlElement(ElementName = "ideEmpregador", Order = 1)]
        public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

        [XmlElement(ElementName = "infoCS", Order = 2)]
        public InformacaoContribuicaoSocial InformacaoContribuicaoSocial { get; set; }

        /// <summary>
        /// All three children are created up front, so each element is written even if never
        /// filled.
        /// </summary>
        public EventoContribuicaoSocial()
        {
            IdentificacaoEvento = new IdentificacaoEventoRetorno();
            IdentificacaoEmpregador = new IdentificacaoEmpregador();
            InformacaoContribuicaoSocial = new InformacaoContribuicaoSocial();
        }
    }
}

using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2230
{
    /// <summary>
    /// Assignment details for a transferred worker. infOnus is an int and is always written, as 0
    /// when it is not set.
    /// </summary>
    [System.Serializable]
    public class InformacaoCessao
    {
        #region Atributos
        /// <Campo destinado ao preenchimento do número do CNPJ da empresa/entidade cessionária do trabalhador>
        [XmlElement(ElementName = "cnpjCess", Order = 1)]
        public string CnpjCessao { get; set; }

        /// <A estrutura permite que o empregador/desembolso, simultaneamente, assuma o ônus do pagamento da remuneração do trabalhador cedido e mantenha o direito de substituí-lo no cargo efetivo.>
        [XmlElement(ElementName = "infOnus", Order = 2)]
        public int InformacaoOnus { get; set; }

        /// <Esta estrutura deve ser preenchida quando o trabalhador cedido for dirigente sindical, exercendo mandato sindical.>
        [XmlElement(Order = 3)]
        public InformacaoMandatoSindical InformacaoMandatoSindical { get; set; }

        #endregion Atributos

        #region Constructores
        #endregion Constructores
    }
}

using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2230
{
    /// <summary>
    /// Union-mandate details. InfOnusRemun is an int and is always written, even when it is 0.
    /// </summary>
    [System.Serializable]
    public class InformacaoMandatoSindical
    {
        #region Atributos
        /// <Campo destinado ao preenchimento do número do CNPJ da entidade sindical que representa a categoria profissional do dirigente sindical/trabalhador cedido/em readaptação>
        [XmlElement(ElementName = "cnpjSind", Order = 1)]
        public string CnpjSind { get; set; }

        /// <Campo destinado à informação acerca da responsabilidade do ônus da remuneração do trabalhador cedido.>
        [XmlElement(ElementName = "infOnusRemun", Order = 2)]
        public int InfOnusRemun { get; set; }

        #endregion Atributos

        #region Constructores
        #endregion Constructores
    }
}

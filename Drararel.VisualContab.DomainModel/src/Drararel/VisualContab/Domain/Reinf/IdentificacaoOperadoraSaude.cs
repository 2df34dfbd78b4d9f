using System.Xml.Serialization;

namespace Drararel.VisualContab.Domain.Reinf
{
    /// <summary>
    /// Health-plan operator for an individual; vlrSaude is left out when the value is zero or
    /// negative.
    /// </summary>
    public class IdentificacaoOperadoraSaude
    {
        /// <summary>
        /// CNPJ da operadora de plano de assistência à saúde
        /// </summary>
        [XmlElement(ElementName = "nrInsc")]
        public string NumeroInscricao { get; set; } = null!;

        /// <summary>
        /// Registro Nacional de Saúde Suplementar
        /// </summary>
        [XmlElement(ElementName = "regANS")]
        public string RegistroANS { get; set; }


        [XmlIgnore]
        public double? ValorSaude { get; set; }

        /// <summary>
        /// Valor total das contraprestações pagas
        /// </summary>
        [XmlElement(ElementName = "vlrSaude")]
        public string ValorSaudeStr
        {
            get
            {
                // A zero or negative total returns null, so the element is left out instead of
                // writing "0.00".
                if (!ValorSaude.HasValue || ValorSaude.Value <= 0)
                {
                    return null;
                }
                else
                {
                    return string.Format("{0:0.00}", ValorSaude);
                }
            }
            set { }
        }

        /// <summary>
        /// Informações sobre os reembolsos de contraprestações pagas
        /// </summary>
        [XmlElement(ElementName = "infoReemb")]
        public List<InformacaoReembolso> InformacaoReembolso { get; set; }

        /// <summary>
        /// Informações referentes a dependentes do titular que são beneficiários de plano de saúde.
        /// </summary>
        [XmlElement(ElementName = "infoDependPl")]
        public List<InformacaoDependente> InformacaoDependente { get; set; }
    }

    /// <summary>
    /// Reimbursement line; it is reused for both the holder's and the dependents' reimbursements.
    /// </summary>
    public class InformacaoReembolso
    {
        /// <summary>
        /// 1 – CPF
        /// 2 – CNPJ
        /// </summary>
        [XmlElement(ElementName = "tpInsc")]
        public int TipoInscricao { get; set; }

        /// <summary>
        /// Written as is; nothing here checks it against TipoInscricao.
        /// </summary>
        [XmlElement(ElementName = "nrInsc")]
        public string NumeroInscricao { get; set; }

        /// <summary>
        /// Valor do reembolso realizado a título de contraprestação de plano de assistência à saúde do titular e de seus dependentes. Até 14 inteiros e 2 decimais
        /// </summary>
        [XmlElement(ElementName = "vlrReemb")]
        public double ValorReembolso { get; set; }
    }
}

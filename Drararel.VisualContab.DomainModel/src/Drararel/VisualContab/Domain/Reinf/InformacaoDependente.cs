using System.Xml.Serialization;

namespace Drararel.VisualContab.Domain.Reinf
{
    /// <summary>
    /// Health-plan dependent; vlrSaude is left out when the value is zero or negative.
    /// </summary>
    public class InformacaoDependente
    {
        /// <summary>
        /// CPF do dependente
        /// </summary>
        [XmlElement(ElementName = "cpfDep")]
        public string Cpf { get; set; } = null!;

        [XmlIgnore]
        public double? Valor { get; set; }

        /// <summary>
        /// Valor total das contraprestações pagas pelos dependentes do titular. Até 14 inteiros e 2 decimais
        /// </summary>
        [XmlElement(ElementName = "vlrSaude")]
        public string ValorStr
        {
            get
            {
                // Zero and negative values return null, so the element is omitted.
                if (!Valor.HasValue || Valor.Value <= 0)
                {
                    return null;
                }
                else
                {
                    return string.Format("{0:0.00}", Valor);
                }
            }
            set { }
        }

        /// <summary>
        /// Informações sobre os reembolsos de contraprestações recebidas
        /// </summary>
        [XmlElement(ElementName = "infoReembDep")]
        public List<InformacaoReembolso> InformacaoReembolsoDependente { get; set; }
    }
}

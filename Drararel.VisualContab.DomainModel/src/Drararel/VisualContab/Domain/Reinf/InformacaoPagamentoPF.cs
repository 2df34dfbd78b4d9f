using System.ComponentModel;
using System.Xml.Serialization;

namespace Drararel.VisualContab.Domain.Reinf
{
    /// <summary>
    /// One payment to an individual; the typed properties are ignored and the string twins below
    /// produce the XML text.
    /// </summary>
    public class InformacaoPagamentoPF
    {
        /// <summary>
        /// Kept out of the XML; it is written only through DataFatoGeradorStr.
        /// </summary>
        [XmlIgnore]
        public DateTime DataFatoGerador { get; set; }

        /// <summary>
        /// Data do pagamento da remuneração (formato AAAA-MM-DD)
        /// </summary>
        [XmlElement(ElementName = "dtFG")]
        public string DataFatoGeradorStr
        {
            // Always written, so the default DateTime of 0001-01-01 is emitted when no date is
            // set.
            get { return DataFatoGerador.ToString("yyyy-MM-dd"); }
            // The setter is empty because XmlSerializer only serializes read-write properties;
            // reading XML back leaves DataFatoGerador unset.
            set { }
        }

        [XmlIgnore]
        public DateTime? DataCompetencia { get; set; }

        /// <summary>
        /// É a informação do mês e ano de competência do rendimento a que o pagamento se refere (formato AAAA-MM)
        /// </summary>
        [XmlElement(ElementName = "compFP")]
        [DefaultValue(null)]
        public string? Competencia
        {
            // A null DataCompetencia returns null, and the compFP element is then left out.
            get
            {
                if (!DataCompetencia.HasValue)
                    return null;
                else
                    return DataCompetencia.Value.ToString("yyyy-MM");
            }
            // Empty setter so the property is serialized; reading XML back does not fill
            // DataCompetencia.
            set { }
        }

        /// <summary>
        /// Indicativo de rendimento se refere à Primeira Parcela do 13º salário
        /// N - Rendimentos que não referem-se à primeira parcela do 13º salário (Valor Default)
        /// S - Rendimentos referentes à primeira parcela do 13º salário
        /// </summary>
        [XmlElement(ElementName = "indDecTerc")]
        [DefaultValue(null)]
        public string? IndicativoDecimoTerceiro { get; set; }

        /// <summary>
        /// Written only through ValorRendimentoBrutoStr.
        /// </summary>
        [XmlIgnore]
        /// <summary>
        /// Corresponde ao valor total dos rendimentos brutos que integram a parte comum da remuneração paga, ou a ser paga, ao beneficiário no evento.
        /// Valor deve ser o mesmo descrito na Nota Fiscal emitida […] - 14 inteiros e 2 decimais
        /// </summary>
        public double ValorRendimentoBruto { get; set; }

        [XmlElement(ElementName = "vlrRendBruto")]
        public string ValorRendimentoBrutoStr
        {
            // Always written, even at zero, with two decimals and no thousands separator; 1234.5
            // becomes "1234.50". The decimal mark comes from the current culture.
            get { return string.Format("{0:0.00}", ValorRendimentoBruto); }
            set { }
        }

        /// <summary>
        /// Corresponde ao valor total dos rendimentos tributáveis antes das deduções legais, relativos ao fato gerador em questão.
        /// Até 14 inteiros e 2 decimais
        /// </summary>
        [XmlIgnore]
        public double? ValorRendimentoTributavel { get; set; }

        /// <summary>
        /// Without a value the element is left out, but an explicit zero is still written as
        /// "0.00".
        /// </summary>
        [XmlElement(ElementName = "vlrRendTrib")]
        [DefaultValue(null)]
        public string? ValorRendimentoTributavelStr
        {
            get
            {
                if (!ValorRendimentoTributavel.HasValue)
                    return null;
                else
                    return string.Format("{0:0.00}", ValorRendimentoTributavel);
            }
            set { }
        }


        [XmlIgnore]
        /// <summary>
        /// Corresponde ao valor total do imposto sobre a renda (IR) calculado sobre os rendimentos brutos relativos ao fato gerador em questão.
        /// Até 14 inteiros e 2 decimais
        /// </summary>
        public double? ValorImpostoRenda { get; set; }

        /// <summary>
        /// Same rule as vlrRendTrib: null leaves the element out, while zero is still written.
        /// </summary>
        [XmlElement(ElementName = "vlrIR")]
        [DefaultValue(null)]
        public string? ValorImpostoRendalStr
        {
            get
            {
                if (!ValorImpostoRenda.HasValue)
                    return null;
                else
                    return string.Format("{0:0.00}", ValorImpostoRenda);
            }
            set { }
        }

        /// <summary>
        /// Indicativo de rendimento nos termos do art. 12-A da Lei n.º 7.713/1988.
        /// N - Rendimentos brutos não se referem a rendimento recebido acumuladamente (Valor Default)
        /// S - Rendimentos brutos referem-se a rendimento recebido acumuladamente
        /// </summary>
        [XmlElement(ElementName = "indRRA")]
        [DefaultValue(null)]
        public string? IndicativoRendimentoRecebidoAcumuladamente { get; set; }

        /// <summary>
        /// Detalhamento das deduções Lista
        /// </summary>
        [XmlElement(ElementName = "detDed")]
        public List<DetalhamentoDeducao>? DetalhamentoDeducoes { get; set; }

        /// <summary>
        /// Informações de rendimentos isentos Lista
        /// </summary>
        [XmlElement(ElementName = "rendIsento")]
        public List<RendimentoIsento>? RendimentoIsento { get; set; }

        /// <summary>
        /// Informações Rendimentos Recebidos Acumuladamente
        /// </summary>
        [XmlElement(ElementName = "infoRRA")]
        public InformacaoRendimentoRecebidoAcumuladamente? InformacaoRendimentoRecebidoAcumuladamente { get; set; }
    }
}

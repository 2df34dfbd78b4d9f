using System.Xml.Serialization;

namespace Drararel.VisualContab.Domain.Reinf
{
    /// <summary>
    /// One payment to a company; the gross value and date are always written, and the withholdings
    /// go in the retencoes block.
    /// </summary>
    public class InformacaoPagamentoPJ
    {
        [XmlIgnore]
        public DateTime DataFatoGerador { get; set; }

        /// <summary>
        /// Data do pagamento da remuneração (formato AAAA-MM-DD)
        /// </summary>
        [XmlElement(ElementName = "dtFG")]
        public string DataFatoGeradorStr
        {
            get { return DataFatoGerador.ToString("yyyy-MM-dd"); }
            set { }
        }

        /// <summary>
        /// Corresponde ao valor dos rendimentos brutos que integram o pagamento, sobre os rendimentos relativos ao fato gerador em questão.
        /// Até 14 inteiros e 2 decimais
        /// </summary>
        [XmlIgnore]
        public double ValorBruto { get; set; }

        /// <summary>
        /// Always written; 1500 becomes "1500.00".
        /// </summary>
        [XmlElement(ElementName = "vlrBruto")]
        public string ValorRendimentoBrutoStr
        {
            get { return string.Format("{0:0.00}", ValorBruto); }
            set { }
        }

        /// <summary>
        /// Bloco Composto por informações referente a retenções
        /// </summary>
        [XmlElement(ElementName = "retencoes")]
        public Retencao Retencao { get; set; } = null!;
    }

    /// <summary>
    /// Withholdings on a company payment. Every value here follows one rule: null, zero or negative
    /// returns null, and the element is then left out.
    /// </summary>
    public class Retencao
    {
        [XmlIgnore]
        public double? ValorBaseIR { get; set; }

        /// <summary>
        /// Corresponde à parcela calculada sobre o rendimento bruto e sobre a qual é calculado o valor do IR
        /// </summary>
        [XmlElement(ElementName = "vlrBaseIR")]
        public string? ValorBaseIRStr
        {
            get
            {
                // A zero or negative base is treated like a missing one, so "0.00" is never
                // written for this field.
                if (!ValorBaseIR.HasValue || ValorBaseIR.Value <= 0)
                {
                    return null;
                }

                return string.Format("{0:0.00}", ValorBaseIR);
            }
            // Empty setter so the property is serialized; reading XML back leaves ValorBaseIR
            // unset.
            set { }
        }

        [XmlIgnore]
        public double? ValorIR { get; set; }

        /// <summary>
        /// Corresponde ao valor d IR retido na fonte
        /// </summary>
        [XmlElement(ElementName = "vlrIR")]
        public string? ValorIRStr
        {
            get
            {
                // A zero withholding leaves out vlrIR instead of writing "0.00".
                if (!ValorIR.HasValue || ValorIR.Value <= 0)
                {
                    return null;
                }

                return string.Format("{0:0.00}", ValorIR);
            }
            set { }
        }

        [XmlIgnore]
        public double? ValorBaseAgregado { get; set; }

        /// <summary>
        /// Corresponde à parcela calculada sobre o rendimento bruto e sobre a qual é calculado os valores de PIS/PASEP, Cofins e CSLL, conforme Frequência Agregada
        /// </summary>
        [XmlElement(ElementName = "vlrBaseAgreg")]
        public string? ValorBaseAgregadoStr
        {
            get
            {
                // Same omission rule as the other withholding values; 250.456 becomes "250.46".
                if (!ValorBaseAgregado.HasValue || ValorBaseAgregado.Value <= 0)
                {
                    return null;
                }

                return string.Format("{0:0.00}", ValorBaseAgregado);
            }
            set { }
        }

        [XmlIgnore]
        public double? ValorAgregado { get; set; }

        /// <summary>
        /// Corresponde ao valor agregado de PIS/PASEP, Cofins e CSLL retido na fonte, conforme Frequência Agregada
        /// </summary>
        [XmlElement(ElementName = "vlrAgreg")]
        public string? ValorAgregadoStr
        {
            get
            {
                // Left out when the value is zero or negative.
                if (!ValorAgregado.HasValue || ValorAgregado.Value <= 0)
                {
                    return null;
                }

                return string.Format("{0:0.00}", ValorAgregado);
            }
            set { }
        }

        [XmlIgnore]
        public double? ValorBaseCSLL { get; set; }

        /// <summary>
        /// Corresponde à parcela calculada sobre o rendimento bruto e sobre a qual é calculado o valor da CSLRF
        /// </summary>
        [XmlElement(ElementName = "vlrBaseCSLL")]
        public string? ValorBaseCSLLStr
        {
            get
            {
                // Left out when the value is zero or negative.
                if (!ValorBaseCSLL.HasValue || ValorBaseCSLL.Value <= 0)
                {
                    return null;
                }
                else
                {
                    return string.Format("{0:0.00}", ValorBaseCSLL);
                }
            }
            set { }
        }

        [XmlIgnore]
        public double? ValorCSLL { get; set; }

        /// <summary>
        /// Corresponde ao valor da CSLL retida na fonte
        /// </summary>
        [XmlElement(ElementName = "vlrCSLL")]
        public string? ValorCSLLStr
        {
            get
            {
                // Left out when the value is zero or negative.
                if (!ValorCSLL.HasValue || ValorCSLL.Value <= 0)
                {
                    return null;
                }
                else
                {
                    return string.Format("{0:0.00}", ValorCSLL);
                }
            }
            set { }
        }

        [XmlIgnore]
        public double? ValorBaseCofins { get; set; }

        /// <summary>
        /// Corresponde à parcela calculada sobre o rendimento bruto e sobre a qual é calculado o valor da Cofins
        /// </summary>
        [XmlElement(ElementName = "vlrBaseCofins")]
        public string? ValorBaseCofinsStr
        {
            get
            {
                // Left out when the value is zero or negative.
                if (!ValorBaseCofins.HasValue || ValorBaseCofins.Value <= 0)
                {
                    return null;
                }
                else
                {
                    return string.Format("{0:0.00}", ValorBaseCofins);
                }
            }
            set { }
        }

        [XmlIgnore]
        public double? ValorCofins { get; set; }

        /// <summary>
        /// Corresponde ao valor da Cofins retida na fonte
        /// </summary>
        [XmlElement(ElementName = "vlrCofins")]
        public string? ValorCofinsStr
        {
            get
            {
                // Left out when the value is zero or negative.
                if (!ValorCofins.HasValue || ValorCofins.Value <= 0)
                {
                    return null;
                }
                else
                {
                    return string.Format("{0:0.00}", ValorCofins);
                }
            }
            set { }
        }

        [XmlIgnore]
        public double? ValorBasePP { get; set; }

        /// <summary>
        /// Corresponde à parcela calculada sobre o rendimento bruto e sobre a qual é calculado o valor da Contribuição ao PIS/Pasep
        /// </summary>
        [XmlElement(ElementName = "vlrBasePP")]
        public string? ValorBasePPStr
        {
            get
            {
                // Left out when the value is zero or negative.
                if (!ValorBasePP.HasValue || ValorBasePP.Value <= 0)
                {
                    return null;
                }
                else
                {
                    return string.Format("{0:0.00}", ValorBasePP);
                }
            }
            set { }
        }

        [XmlIgnore]
        public double? ValorPP { get; set; }

        /// <summary>
        /// Corresponde ao valor da Contribuição ao PIS/Pasep retida na fonte
        /// </summary>
        [XmlElement(ElementName = "vlrPP")]
        public string? ValorPPStr
        {
            get
            {
                // Left out when the value is zero or negative.
                if (!ValorPP.HasValue || ValorPP.Value <= 0)
                {
                    return null;
                }
                else
                {
                    return string.Format("{0:0.00}", ValorPP);
                }
            }
            set { }
        }
    }
}

using System;
using System.Globalization;
using System.ComponentModel;
using System.Xml.Serialization;


namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// One termination pay item. Each decimal is kept as an ignored property and written through a
    /// string twin, so the XML text never depends on the machine's culture.
    /// </summary>
    [Serializable]
    public class DetalhamentoVerbasRescisorias
    {
        /// <summary>
        /// Identificação da rubrica de provento ou desconto da remuneração ( 1 ocorrência do elemento )
        /// </summary>
        [XmlElement(ElementName = "codRubr", Order = 1)]
        public string CodigoRubrica { get; set; }

        /// <summary>
        /// Identificador da tabela associada à rubrica ( 1 ocorrência do elemento )
        /// </summary>
        [XmlElement(ElementName = "ideTabRubr", Order = 2)]
        public string IdentificadorTabelaRubrica { get; set; }

        /// <summary>
        /// Quantidade, unidade ou percentual relativo à rubrica ( 1 ocorrência do elemento )
        /// </summary>
        [XmlIgnore]
        public decimal QuantidadeRubrica { get; set; }

        /// <summary>
        /// Two decimals, '.' as the separator and no grouping, e.g. 1234.5 becomes "1,234.50" and
        /// then "1234.50". Zero is written as "1", so the element is always present.
        /// </summary>
        [XmlElement(ElementName = "qtdRubr", Order = 3)]
        public string QuantidadeRubricaStr
        {
            // The setter is empty so XmlSerializer treats this as read/write and includes it. A
            // value read back from XML is discarded.
            get
            {
                if (QuantidadeRubrica != decimal.Zero)
                {
                    return QuantidadeRubrica.ToString("N2", new CultureInfo("en-us")).Replace(",", "");
                }
                return "1";
            }
            set { }
        }

        /// <summary>
        /// Fator de multiplicação no cálculo da rubrica sob forma de percentual,
        /// conforme tabela de incidências constante da tabela de rubricas
        /// </summary>
        [XmlIgnore]
        public decimal FatorRubrica { get; set; }

        /// <summary>
        /// Only positive factors are written. Zero or negative returns null, and the element is
        /// left out.
        /// </summary>
        [XmlElement(ElementName = "fatorRubr", Order = 4)]
        public string FatorRubricaStr
        {
            get
            {
                if(FatorRubrica > decimal.Zero)
                    return FatorRubrica.ToString("N2", new CultureInfo("en-us")).Replace(",", "");
                return null;
            }
            set { }
        }

        /// <summary>
        /// Valor unitário de referência da rubrica.
        /// </summary>
        [XmlIgnore]
        public decimal ValorUnitario { get; set; }

        /// <summary>
        /// This is never serialized because of XmlIgnore, and no element sits at Order 5.
        /// </summary>
        [XmlIgnore]
        public string ValorUnitarioStr
        {
            get
            {
                return ValorUnitario.ToString("N2", new CultureInfo("en-us")).Replace(",", "");

            }
            set { }
        }

        /// <summary>
        /// Valor do lançamento, nos termos da rubrica correspondente  (conforme tabela de rubricas)
        /// </summary>
        [XmlIgnore]
        public decimal ValorRubrica { get; set; }

        /// <summary>
        /// This is always written, including when the value is 0, which gives "0.00". Example:
        /// 12000 becomes "12000.00".
        /// </summary>
        [XmlElement(ElementName = "vrRubr", Order = 6)]
        public string ValorRubricaStr
        {
            get
            {
                return ValorRubrica.ToString("N2", new CultureInfo("en-us")).Replace(",", "");
            }
            set { }
        }

        /// <summary>
        /// Indicativo de Período de Apuração do IR ( 0 ou 1 ocorrência do elemento )
        /// Preenchimento:
        ///  1- rescisão antecipada de contrato por prazo determinado ou sem juta paciente;
        ///  2- demais casos de rescisão;
        ///  Valores válidos: 1, 2
        /// </summary>
        [XmlIgnore]
        public int? IndicativoApuracaoIR { get; set; }

        /// <summary>
        /// Null leaves indApurIR out of the XML. Any other value is written as its plain integer
        /// text, with no range check here.
        /// </summary>
        [XmlElement(ElementName = "indApurIR", Order = 7)]
        [DefaultValue(null)]
        public string IndicativoApuracaoIRStr
        {
            get
            {
                if (IndicativoApuracaoIR != null)
                    return IndicativoApuracaoIR.Value.ToString();
                return null;
            }
            set { }
        }

        [XmlElement(ElementName = "descFolha", Order = 8)]
        public DescontoFolha DescontoFolha { get; set; }
    }


}

using Drararel.VisualContab.DomainModel.eSocial;
using Drararel.VisualContab.DomainModel.Reinf;
using System.Xml.Serialization;

namespace Drararel.VisualContab.Domain.Reinf.R4080
{
    /// <summary>
    /// Body of the withholding-on-receipts event.
    /// </summary>
    public class EventoRetencaoRecebimento
    {
        /// <summary>
        /// Grupamento de informações do evento-base
        /// </summary>
        [XmlAttribute(AttributeName = "id")]
        public string Id { get; set; }

        [XmlElement(ElementName = "ideEvento")]
        public IdentificacaoEventoRetificavel IdentificacaoEvento { get; set; }

        /// <summary>
        /// Informações da empresa
        /// </summary>
        [XmlElement(ElementName = "ideContri")]
        public IdentificacaoEmpregador IdentificacaoContribuinte { get; set; }

        /// <summary>
        /// Informações sobre o estabelecimento, identificando de modo único os recebimentos do cliente, relativa ao Grupo 3
        /// </summary>
        [XmlElement(ElementName = "ideEstab")]
        public IdentificacaoEstabelecimentoRecebimento IdentificacaoEstabelecimento { get; set; }

        public EventoRetencaoRecebimento()
        {
            // Only the contributor block is created here; the event identification and the
            // establishment stay null.
            IdentificacaoContribuinte = new IdentificacaoEmpregador();
        }
    }

    /// <summary>
    /// Paying source for receipts; each rendimento item becomes its own repeated ideRend element.
    /// </summary>
    public class IdentificacaoFontePagadora
    {
        /// <summary>
        /// Número de inscrição da fonte pagadora (CNPJ)
        /// </summary>
        [XmlElement(ElementName = "cnpjFont")]
        public string NumeroInscricao { get; set; } = null!;

        /// <summary>
        /// Lista de informações sobre os tipos de rendimentos discriminados na nota fiscal emitida
        /// </summary>
        [XmlElement(ElementName = "ideRend")]
        public List<IdentificacaoRendimento> IdentificacaoRendimento { get; set; }
    }

    public class IdentificacaoRendimento
    {
        /// <summary>
        /// Natureza do rendimento, conforme tabela 01.
        /// </summary>
        [XmlElement(ElementName = "natRend")]
        public int NaturezaRendimento { get; set; }

        /// <summary>
        /// Observações relacionadas às informações do bloco Recebimento. Neste campo o emissor da nota fiscal poderá informar, por exemplo, o código e descrição da natureza do rendimento em notação interna da empresa
        /// </summary>
        [XmlElement(ElementName = "observ")]
        [System.ComponentModel.DefaultValue(null)]
        public string? Observacao { get; set; }

        /// <summary>
        /// Informações referentes ao recebimento da remuneração
        /// </summary>
        [XmlElement(ElementName = "infoRec")]
        public InformacaoRecebimento InformacaoRecebimento { get; set; } = null!;
    }

    /// <summary>
    /// Receipt details; unlike Retencao, these values are always written, with zero giving "0.00".
    /// </summary>
    public class InformacaoRecebimento
    {
        [XmlIgnore]
        public DateTime DataFatoGerador { get; set; }

        /// <summary>
        /// Data de emissão da Nota Fiscal
        /// </summary>
        [XmlElement(ElementName = "dtFG")]
        public string DataFatoGeradorStr
        {
            // A date that was never set is written as 0001-01-01.
            get { return DataFatoGerador.ToString("yyyy-MM-dd"); }
            set { }
        }

        [XmlIgnore]
        public double ValorBruto { get; set; }

        /// <summary>
        /// Corresponde ao valor total dos rendimentos brutos que integram a parte comum da remuneração emitida
        /// </summary>
        [XmlElement(ElementName = "vlrBruto")]
        public string ValorBrutoStr
        {
            get { return string.Format("{0:0.00}", ValorBruto); }
            set { }
        }

        [XmlIgnore]
        public double ValorBaseIR { get; set; }

        /// <summary>
        /// Corresponde à parcela calculada sobre o rendimento bruto e sobre a qual é calculado o valor do IR
        /// </summary>
        [XmlElement(ElementName = "vlrBaseIR")]
        public string ValorBaseIRStr
        {
            // Written even at zero, because the double here cannot be null.
            get { return string.Format("{0:0.00}", ValorBaseIR); }
            set { }
        }

        [XmlIgnore]
        public double ValorIR { get; set; }

        /// <summary>
        /// Corresponde ao valor d IR retido na fonte
        /// </summary>
        [XmlElement(ElementName = "vlrIR")]
        public string ValorIRStr
        {
            get { return string.Format("{0:0.00}", ValorIR); }
            set { }
        }
    }
}

using System.ComponentModel;
using System.Xml.Serialization;

namespace Drararel.VisualContab.Domain.Reinf
{
    /// <summary>
    /// One deduction line; indTpDeducao is written as a plain integer, without a leading zero.
    /// </summary>
    public class DetalhamentoDeducao
    {
        /// <summary>
        ///Indicativo do Tipo de Deducao
        ///
        ///01 - Previdência Oficial
        ///02	Previdência Privada		Preencher o Campo 35
        ///03	Fundo de aposentadoria programada individual (FAPI)
        ///04	Pensão Alimentícia judicial	Preencher o campo 36
        ///11	Parcela isenta da aposentadoria, pensão, reforma por moléstia grave ou proventos de aposentadoria a partir de 65 anos
        ///12	Diária	Dedução referente ao grupamento 13
        ///13	Despesas Médicas	Dedução do rendimento de trabalho sem vínculo empregatício (Grupamento 02)
        ///21	Contribuições Patronais
        ///31	Livro Caixa	Dedução do rendimento de trabalho sem vínculo empregatício (Grupamento 02)
        ///41	ONUS DA TRANSFERENCIA	Deducao do valor do onus da transferencia de imoveis din IRRF
        /// </summary>
        [XmlElement(ElementName = "indTpDeducao")]
        public int Tipo { get; set; }

        [XmlIgnore]
        public double ValorDeducao { get; set; }

        /// <summary>
        /// Valor total das deduções. Até 14 inteiros e 2 decimais
        /// </summary>
        [XmlElement(ElementName = "vlrDeducao")]
        public string ValorDeducaoStr
        {
            // Always written, so a deduction of zero appears as "0.00".
            get { return string.Format("{0:0.00}", ValorDeducao); }
            set { }
        }

        /// <summary>
        /// Previdência Privada CNPJ da entidade de previdência privada
        /// </summary>
        [XmlElement(ElementName = "infoEntid")]
        [DefaultValue(null)]
        public string? InformacaoEntidadePrevidenciaPrivada { get; set; }

        /// <summary>
        /// Previdência Privada Número de inscrição no Plano de Previdência Privada Complementar (seja Aposentadoria Programada Individual - FAPI ou Plano VGBL)
        /// </summary>
        [XmlElement(ElementName = "nrInscPrevComp")]
        [DefaultValue(null)]
        public string? NumeroInscricaoPrevidenciaComplementar { get; set; }

        /// <summary>
        /// Pensão Alimentícia judicial
        /// </summary>
        [XmlElement(ElementName = "benefPen")]
        public BeneficiarioPensao BeneficiarioPensao { get; set; } = null!;
    }

    /// <summary>
    /// Pension beneficiary for a deduction; both its CPF and its value are always written.
    /// </summary>
    public class BeneficiarioPensao
    {
        [XmlElement(ElementName = "cpfDep")]
        public string Cpf { get; set; } = null!;

        [XmlIgnore]
        public double Valor { get; set; }

        [XmlElement(ElementName = "vlrDepen")]
        public string ValorStr
        {
            // Always written; 800 becomes "800.00".
            get { return string.Format("{0:0.00}", Valor); }
            set { }
        }
    }
}

using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S5001
{
    /// <summary>
    /// Identificaçãdo dos eventos S-5001 para envio para o E-Social
    /// </summary>
    public class EventoBasesTrabalhista
    {
        /// <summary>
        /// Identificador da TAG raiz (raiz evento)
        /// </summary>
        /// <remarks>
        /// Este campo deve ser preenchido com as informações indicadas no item 4.3 – Mecanismo de geração do identificador único do evento do Manual de Orientação do eSocial.
        /// </remarks>
        [XmlAttribute]
        public string Id { get; set; }

        /// <summary>
        /// Identificação do Evento 
        /// </summary>
        [XmlElement(ElementName = "ideEvento", Order = 0)]
        public IdentificacaoEventoRetorno IdentificacaoEvento { get; set; }

        /// <summary>
        /// The constructor fills this with an empty object, so ideEmpregador is always written even
        /// if never populated.
        /// </summary>
        [XmlElement(ElementName = "ideEmpregador", Order = 1)]
        public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

        [XmlElement(ElementName = "ideTrabalhador", Order = 2)]
        public IdentificacaoTrabalhadorBases IdentificacaoTrabalhador { get; set; }

        /// <summary>
        /// Also created in the constructor, so infoCpCalc always appears, possibly empty.
        /// </summary>
        [XmlElement(ElementName = "infoCpCalc", Order = 3)]
        public InformacaoContribuicaoPrevidenciariaCalculo InformacaoContribuicaoPrevidenciariaCalculo { get; set; }


        /// <summary>
        /// Not created in the constructor, unlike its neighbours, so infoCp is left out unless a
        /// caller assigns it.
        /// </summary>
        [XmlElement(ElementName = "infoCp", Order = 4)]
        public InformacaoContribuicaoPrevidenciaria InformacaoContribuicaoPrevidenciaria { get; set; }
        
        /// <summary>
        /// Always written because the constructor creates it.
        /// </summary>
        [XmlElement(ElementName = "infoPisPasep", Order = 5)]
        public InformacaoPisPasep InformacaoPisPasep { get; set; }


        /// <summary>
        /// Pre-creating the child objects lets callers set nested fields directly without null
        /// checks, at the cost of emitting empty elements for parts never filled in.
        /// </summary>
        public EventoBasesTrabalhista()
        {
            this.IdentificacaoEmpregador = new IdentificacaoEmpregador();
            this.IdentificacaoTrabalhador = new IdentificacaoTrabalhadorBases();
            this.IdentificacaoEvento = new IdentificacaoEventoRetorno();
            this.InformacaoContribuicaoPrevidenciariaCalculo = new InformacaoContribuicaoPrevidenciariaCalculo();
            this.InformacaoPisPasep = new InformacaoPisPasep();
        }
    }

    /// <summary>
    /// Members use Order starting at 0; all three are strings, so the AAAA-MM or AAAA format of
    /// perApur is the caller's responsibility.
    /// </summary>
    public class IdentificacaoEventoRetorno
    {
        /// <summary>
        /// Número do recibo do arquivo a ser retificado/excluído, referente a uma remuneração de trabalhador do regime geral (S-1200), de trabalhador do regime próprio (S-1202) 
        /// ou dos pagamentos a titular de benefício de PJ, exceto para o órgão gestor (S-1210).
        /// </summary>
        /// <remarks>
        /// Este campo deve ser preenchido (Validar a Regra R-5001-00 do Anexo 1 do Manual de Orientação).
        /// </remarks>
        [XmlElement(ElementName = "nrRecArqBase", Order = 0)]
        [System.ComponentModel.DefaultValue(null)]
        public string RecArqBase { get; set; }


        /// <summary>
        /// A ser preenchido com indicativo de apuração do cálculo ou de revisão para o qual o evento é direcionado: 1 – Mensal; 2 – Anual
        /// </summary>
        /// <remarks>
        /// A ser preenchido com indicativo de apuração do cálculo ou de revisão para o qual o evento é direcionado: 1 – Mensal; 2 – Anual
        /// </remarks>
        [XmlElement(ElementName = "indApuracao", Order = 1)]
        public string IndicativoApuracao { get; set; }


        /// <summary>
        /// A ser preenchido com o período de apuração do cálculo, no formato AAAA-MM, quando o indApuração for igual a 1 (mensal), ou 
        /// A ser preenchido com o ano de apuração do cálculo, no formato AAAA, quando o indApuração for igual a 2 (anual)
        /// </summary>
        [XmlElement(ElementName = "perApur", Order = 2)]
        public string PeriodoApuracao { get; set; }
    }
}

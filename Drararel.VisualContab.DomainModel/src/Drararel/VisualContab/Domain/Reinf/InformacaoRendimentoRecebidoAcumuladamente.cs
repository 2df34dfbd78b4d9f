using System.ComponentModel;
using System.Xml.Serialization;

namespace Drararel.VisualContab.Domain.Reinf
{
    /// <summary>
    /// Details for income received in arrears; tpProcRRA, indOrigRec and qtdMesesRRA are always
    /// written, even at zero.
    /// </summary>
    public class InformacaoRendimentoRecebidoAcumuladamente
    {
        /// <summary>
        /// Tipo de processo.
        /// 1 - Judicial
        /// 2 - Administrativo
        /// </summary>
        [XmlElement(ElementName = "tpProcRRA")]
        public int Tipo { get; set; }

        /// <summary>
        /// Número do processo.
        /// </summary>
        [XmlElement(ElementName = "nrProcRRA")]
        [DefaultValue(null)]
        public string? NumeroProcesso { get; set; }

        /// <summary>
        /// Indicativo de origem dos recursos
        /// 1 - Recursos recebidos da Previdência Oficial (RPPS e RGPS)
        /// 2 - Recursos recebidos de previdência privada  
        /// 3 - Recursos recebidos da pessoa física/jurídica empregadora ou ex-empregadora 
        /// 9 - Recursos de outras origens
        /// </summary>
        [XmlElement(ElementName = "indOrigRec")]
        public int IndicativoOrigemRecurso { get; set; }

        /// <summary>
        /// Se "informar informações sobre rendimentos de outras origens, detalhar neste campo.
        /// </summary>
        [XmlElement(ElementName = "descRRA")]
        [DefaultValue(null)]
        public string? Descricao { get; set; }

        /// <summary>
        /// Quantidade de meses
        /// </summary>
        [XmlElement(ElementName = "qtdMesesRRA")]
        public int QuantidadeMeses { get; set; }


        /// <summary>
        /// Somente se informado “recursos recebidos da pessoa física/jurídica empregadora ou ex-empregadora:
        /// </summary>
        [XmlElement(ElementName = "cnpjOrigRecurso")]
        [DefaultValue(null)]
        public string? CNPJOrigemRecurso { get; set; }
    }
}

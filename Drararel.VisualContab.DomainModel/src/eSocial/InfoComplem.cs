using System;
using System.Globalization;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Complementary worker data.
    /// </summary>
    [Serializable]
    public class InfoComplem
    {
        /// <summary>
        /// Nome do Trabalhador ( 1 ocorrência )
        /// Preenchimento obrigatório caso não informados os campos /eSocial/evtAdmissao/trabalhador/nmTrab ou /eSocial/evtAdmissao/trabalhador/nmSoc.
        /// </summary>
        [XmlElement(ElementName = "nmTrab", Order = 1)]
        public string NmTrab { get; set; }

        /// <summary>
        /// Data de nascimento de trabalhador ( 1 ocorrência )
        /// </summary>
        [XmlIgnore]
        public DateTime DtNascto { get; set; }

        /// <summary>
        /// This uses year-month-day order, e.g. "1990-11-05".
        /// </summary>
        [XmlElement(ElementName = "dtNascto", Order = 2)]
        public string DtNasctoStr
        {
            get
            {
                return DtNascto.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
            set
            {
                DtNascto = DateTime.ParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
        }


        /// <summary>
        /// CBO da ocupação ( 1 ocorrência )
        /// Preenchimento: código pertencente ao CBO vigente.
        /// </summary>
        [XmlElement(ElementName = "codCBO", Order = 3)]
        public string CodCBO { get; set; }

        /// <summary>
        /// Natureza da Atividade ( 1 ocorrência )
        /// Preenchimento:
        ///  Informar o tipo de atividade preponderante do trabalhador
        /// Valores válidos: 1- trabalho diurno; 2- trabalho noturno; 3- trabalho misto (urbano e rural); 4- trabalho negociado sem previsão na CLT; ou 5- trabalho noturno de atividade rural equiparado a urbano, nas condições do §5° do art. 7° da Constituição.
        /// </summary>
        [XmlElement(ElementName = "natAtividade", Order = 4)]
        public int NatAtividade { get; set; }

        /// <summary>
        /// Quantidade de dias de trabalho normais por semana ( 1 ocorrência )
        /// Preenchimento:
        ///  Informar a quantidade de dias de trabalho normais por semana a que o trabalhador está submetido.
        /// </summary>
        [XmlElement(ElementName = "qtdDiasTrab", Order = 5)]
        public int QtdDiasTrab { get; set; }

        /// <summary>
        /// Succession data. It is left out when null.
        /// </summary>
        [XmlElement(ElementName = "sucessaoVinc", Order = 6)]
        public SucessaoVinc SucessaoVinc { get; set; }
    }
}

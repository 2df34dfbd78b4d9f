using System;
using System.Globalization;
using System.Xml.Serialization;


namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Contract working hours.
    /// </summary>
    [Serializable]
    public class HorarioContratual
    {
        /// <summary>
        /// Quantidade de horas semanais contratuais ( 1 ocorrência )
        /// </summary>
        [XmlIgnore]
        public decimal QuantidadeHorariosSemanal { get; set; }

        /// <summary>
        /// Weekly hours are written with two decimals and no grouping, e.g. 44 becomes "44.00" and
        /// 1234.5 becomes "1234.50".
        /// </summary>
        [XmlElement(ElementName = "qtdHrsSem", Order = 1)]
        public string QuantidadeHorariosSemanalStr
        {
            get
            {
                return QuantidadeHorariosSemanal.ToString("N2", new CultureInfo("en-us")).Replace(",", "");
            }
            set { }
        }

        /// <summary>
        /// Tipo de jornada de trabalho ( 1 ocorrência )
        /// </summary>
        [XmlElement(ElementName = "tpJornada", Order = 2)]
        public int TipoJornada { get; set; }

        /// <summary>
        ///Tipo de tempo parcial ( 1 ocorrência )
        ///Preenchimento:
        ///Informar o tipo de tempo parcial no qual o trabalhador exerce suas atividades. Preenchimento obrigatório apenas para os trabalhadores que possuem jornada parcial ou tempo intermitente, conforme campo /eSocial/evtAdmissao/vinculo/infoContrato/tpJornada igual a 3 ou 4.
        /// </summary>
        [XmlElement(ElementName = "tmpParc", Order = 4)]
        public int TempoParcial { get; set; }

        /// <summary>
        /// Horário noturno definido contratualmente ( 1 ocorrência )
        /// </summary>
        [XmlElement(ElementName = "horNoturno", Order = 5)]
        public string HorarioNoturno { get; set; }

        /// <summary>
        /// Descrição da jornada (incluindo horários efetivos) ( 1 ocorrência )
        /// </summary>
        [XmlElement(ElementName = "dscJorn", Order = 6)]
        public string DescricaoJornada { get; set; }
    }
}

using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2220
{
    /// <summary>
    /// Occupational exam record. Exam results are written as one exame element per list entry.
    /// </summary>
    public class Aso
    {
        #region Atributos

        /// <Data do atendimento do ponto de vista ocupacional do trabalhador>
        [XmlIgnore]
        public DateTime DataAso { get; set; }
        /// <summary>
        /// Uses ISO format; a DataAso that was never set is written as "0001-01-01".
        /// </summary>
        [XmlElement("dtAso")]
        public string DataAsoStr 
        {
            get { return DataAso.ToString("yyyy-MM-dd"); }
            set { }
        }

        /// <Resultado do atendimento ocupacional, 1:Apto e 2:Inapto>
        [XmlElement("resAso")]
        public int Resultado { get; set; }

        /// <Informações de exames realizados no atendimento ocupacinal>
        [XmlElement("exame")]
        public List<Exame> Exame { get; set; }

        /// <Profissional de saude que realizou o atendimento do ponto de vista ocupacional>
        [XmlElement("medico")]
        public Medico Medico { get; set; }

        #endregion Atributos

        #region Constructores

        /// <summary>
        /// The exam list starts empty rather than null, so Add can be called at once.
        /// </summary>
        public Aso()
        {
            Exame = new List<Exame>();
        }

        #endregion Constructores
    }
}

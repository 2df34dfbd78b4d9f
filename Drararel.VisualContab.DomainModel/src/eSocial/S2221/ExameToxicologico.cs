using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2221
{
    /// <summary>
    /// Toxicology exam data. The date is written through an ISO-format string proxy, and the
    /// remaining fields are passed through as given.
    /// </summary>
    public class ExameToxicologico
    {
        #region Atributos

        [XmlIgnore]
        public DateTime DataExame { get; set; }
        /// <Data de realização do exame toxicológico>
        [XmlElement("dtExame")]
        public string DataExameStr
        {
            // A DataExame that was never set is written as "0001-01-01".
            get { return DataExame.ToString("yyyy-MM-dd"); }
            set { }
        }

        /// <CNPJ do laboratório em que o exame foi realizado>
        [XmlElement("cnpjLab")]
        public string CnpjLaboratorio { get; set; }

        /// <Código sequencial de controle do exame, fornecido pelo laboratório>
        [XmlElement("codSeqExame")]
        public string CodigoSequencial { get; set; }

        /// <Nome do médico responsável pelo laudo laboratorial>
        [XmlElement("nmMed")]
        public string NomeMedico { get; set; }

        /// <Número de inscrição do médico responsável pela assinatura do laudo e sigla do Conselho Regional de Medicina pela respectiva UF>
        [XmlElement("nrCRM")]
        public string CRM { get; set; }

        /// <Sigla de unidade da federação na qual o conselho regional de medicina tem jurisdição>
        [XmlElement("ufCRM")]
        public string UFCRM { get; set; }

        #endregion Atributos

        #region Constructores
        #endregion Constructores
    }
}

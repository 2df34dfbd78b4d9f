using System;
using System.Xml.Serialization;


namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// End of the unhealthy or retired condition.
    /// </summary>
    [Serializable]
    public class FimInsApo
    {

        /// <summary>
        ///Data de término da condição de trabalhador insalubre/apositentado, quando preenchida.
        /// </summary>
        [XmlIgnore]
        public DateTime DtFimCondicao { get; set; }

        /// <summary>
        /// This uses day-month-year order, e.g. "31-12-2024", unlike the yyyy-MM-dd format used
        /// elsewhere in this model.
        /// </summary>
        [XmlElement(ElementName = "dtFimCondicao", Order = 1)]
        public string DtFimCondicaoStr
        {
            get { return DtFimCondicao.ToString("dd-MM-yyyy"); }
        }
    }
}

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
        /// This uses year-month-day order, e.g. "2024-12-31", the yyyy-MM-dd format used
        /// elsewhere in this model.
        /// </summary>
        [XmlElement(ElementName = "dtFimCondicao", Order = 1)]
        public string DtFimCondicaoStr
        {
            get { return DtFimCondicao.ToString("yyyy-MM-dd"); }
            set { DtFimCondicao = DateTime.Parse(value); }
        }
    }
}

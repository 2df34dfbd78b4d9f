using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2230
{

    /// <summary>
    /// The vesting period tied to a leave, with ISO-format dates.
    /// </summary>
    [Serializable]
    public class PeriodoAquisitivo
    {
        #region Atributos

        /// <informar a data de início do período aquisitivo em questão. Atentar à informação correta para não omitir ou duplicar períodos ao longo do tempo.>
        [XmlIgnore]
        public DateTime DataInicio { get; set; }
        /// <summary>
        /// This element is always written, and the empty setter exists only so XmlSerializer will
        /// serialize the property.
        /// </summary>
        [XmlElement(ElementName = "dtInicio", Order = 1)]
        public string DataInicioStr
        {
            get { return DataInicio.ToString("yyyy-MM-dd"); }
            set { }
        }

        /// <Data de fim do período aquisitivo às quais as férias remuneradas se referem.>
        [XmlIgnore]
        public DateTime? DataFim { get; set; }
        /// <summary>
        /// Null DataFim returns null, so dtFim is left out of the output.
        /// </summary>
        [XmlElement(ElementName = "dtFim", Order = 2)]
        [DefaultValue(null)]
        public string DataFimStr
        {
            get
            {
                if (DataFim == null)
                    return null;
                else
                    return DataFim.Value.ToString("yyyy-MM-dd");
            }
            set { }
        }

        #endregion Atributos

        #region Constructores
        #endregion Constructores
    }
}

using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Validity range, written as year and month.
    /// </summary>
    [Serializable]
    public class IdentificacaoPeriodo
    {
        /// <summary>
        /// Mês/ano inicial de validade das informações, no formato AAAA-MM
        /// </summary>
        [XmlIgnore]
        public DateTime? InicioValidade { get; set; }

        /// <summary>
        /// Null leaves iniValid out. A value gives e.g. "2024-01", and the day is dropped.
        /// </summary>
        [XmlElement(ElementName = "iniValid", Order = 1)]
        public string InicioValidadeStr
        {
            get
            {
                if (InicioValidade == null)
                    return null;
                return InicioValidade.Value.ToString("yyyy-MM");
            }
            set { }
        }

        /// <summary>
        /// Mês/ano final de validade das informações, no formato AAAA-MM
        /// </summary>
        [XmlIgnore]
        public DateTime? FimValidade { get; set; }

        /// <summary>
        /// Null leaves fimValid out, which leaves the range open-ended.
        /// </summary>
        [XmlElement(ElementName = "fimValid", Order = 2)]
        public string FimValidadeStr
        {
            get
            {
                if (FimValidade == null)
                    return null;
                return FimValidade.Value.ToString("yyyy-MM");
            }
            set { }
        }
    }
}

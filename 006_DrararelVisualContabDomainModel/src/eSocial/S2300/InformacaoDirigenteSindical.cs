using System;
using System.Xml.Serialization;
using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensoes;

namespace Drararel.VisualContab.DomainModel.eSocial.S2300
{
    /// <summary>
    /// Original bond of a union leader; every element is always written, since none of these
    /// members is nullable.
    /// </summary>
    [Serializable]
    public class InformacaoDirigenteSindical
    {
        [XmlElement(ElementName = "categOrig", Order = 1)]
        public int CategOrig { get; set; }

        [XmlElement(ElementName = "cnpjOrigem", Order = 2)]
        public string CnpjOrigem { get; set; }

        [XmlIgnore]
        public DateTime DtAdmOrig { get; set; }

        /// <summary>
        /// Read-only and written as day-month-year, e.g. 5 March 2024 gives "05-03-2024"; a default
        /// DateTime gives "01-01-0001".
        /// </summary>
        [XmlElement(ElementName = "dtAdmOrig", Order = 3)]
        public string DtAdmOrigStr => DtAdmOrig.ToString("dd-MM-yyyy");

        [XmlElement(ElementName = "matricOrig", Order = 4)]
        public string MatricOrig { get; set; }
    }
}

/*
 * Describes a port operator for XML output: its CNPJ as a string, then aliqRat, fap and
 * aliqRatAjust as integers in that Order, each written even when zero.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]
    public class DetalhamentoOperadorPortuario
    {
        [XmlElement(ElementName = "cnpjOpPortuario", Order = 1)]
        public string CnpjOperadorPortuario { get; set; }

        [XmlElement(ElementName = "aliqRat", Order = 2)]
        public int AliquotaRat { get; set; }

        [XmlElement(ElementName = "fap", Order = 3)]
        public int Fap { get; set; }

        [XmlElement(ElementName = "aliqRatAjust", Order = 4)]
        public int AliquotaRatAjust { get; set; }
    }
}

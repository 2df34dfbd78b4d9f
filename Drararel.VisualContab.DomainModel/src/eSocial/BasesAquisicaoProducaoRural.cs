/*
 * Holds one rural-production purchase group for XML serialization. Each property maps to a named
 * element, and the Order values fix the sequence the XmlSerializer writes, from indAquis through
 * vrSenarCalc. Every member is a value type with no DefaultValue, so each element is written even
 * when its value is zero.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]
    public class BasesAquisicaoProducaoRural
    {
        /// <summary>
        /// An integer code, unlike the ten amounts after it, which are doubles.
        /// </summary>
        [XmlElement(ElementName = "indAquis", Order = 1)]
        public int IndAquis { get; set; }
        [XmlElement(ElementName = "vlrAquis", Order = 2)]
        public double VlrAquis { get; set; }
        [XmlElement(ElementName = "vrCPDescPR", Order = 3)]
        public double VrCPDescPR { get; set; }
        [XmlElement(ElementName = "vrCPNRet", Order = 4)]
        public double VrCPNRet { get; set; }
        [XmlElement(ElementName = "vrRatNRet", Order = 5)]
        public double VrRatNRet { get; set; }
        [XmlElement(ElementName = "vrSenarNRet", Order = 6)]
        public double VrSenarNRet { get; set; }
        [XmlElement(ElementName = "vrCPCalcPR", Order = 7)]
        public double VrCPCalcPR { get; set; }
        [XmlElement(ElementName = "vrRatDescPR", Order = 8)]
        public double VrRatDescPR { get; set; }
        [XmlElement(ElementName = "vrRatCalcPR", Order = 9)]
        public double VrRatCalcPR { get; set; }
        [XmlElement(ElementName = "vrSenarDesc", Order = 10)]
        public double VrSenarDesc { get; set; }
        [XmlElement(ElementName = "vrSenarCalc", Order = 11)]
        public double VrSenarCalc { get; set; }
    }
}

/*
 * Carries one rural-production sales group as XML. IndComerc is written as an integer, followed by
 * the base and suspended amounts as doubles in the Order shown. Zero values are still written.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]
    public class BasesComercioProducaoRural
    {
        [XmlElement(ElementName = "indComerc", Order = 1)]
        public int IndComerc { get; set; }
        [XmlElement(ElementName = "vrBcComPR", Order = 2)]
        public double VrBcComPR { get; set; }
        [XmlElement(ElementName = "vrCPSusp", Order = 3)]
        public double VrCPSusp { get; set; }
        [XmlElement(ElementName = "vrRatSusp", Order = 4)]
        public double VrRatSusp { get; set; }
        [XmlElement(ElementName = "vrSenarSusp", Order = 5)]
        public double VrSenarSusp { get; set; }
    }
}

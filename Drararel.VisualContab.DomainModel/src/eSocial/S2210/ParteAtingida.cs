/*
 * One affected body part code and its laterality, both ints, written as codParteAting then
 * lateralidade, and as 0 when unset.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2210
{
    [Serializable()]
    public class ParteAtingida
    {
        [XmlElement(ElementName = "codParteAting", Order = 1)]
        public int CodParteAting { get; set; }

        [XmlElement(ElementName = "lateralidade", Order = 2)]
        public int Lateralidade { get; set; }
    }
}

/*
 * Successor employer under sucessaoVinc: an int registration type that is always written, then the
 * registration number as nrInsc.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2299
{
    [Serializable]
    public class SucessaoVinculoDesligamento
    {
        [XmlElement(ElementName = "tpInsc", Order = 1)]
        public int TipoInscricaoSucessora { get; set; }

        [XmlElement(ElementName = "nrInsc", Order = 2)]
        public string CnpjSucessora { get; set; }
    }
}

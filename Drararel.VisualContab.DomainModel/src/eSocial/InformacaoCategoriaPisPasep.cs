/*
 * Serializes one category's PIS/PASEP bases: matricula and codCateg, then one infoBasePisPasep
 * element per list entry. The list is not initialized here, so while it is null nothing is written
 * for it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]
    public class InformacaoCategoriaPisPasep
    {
        [XmlElement(ElementName = "matricula", Order = 1)]
        public string Matricula { get; set; }
        [XmlElement(ElementName = "codCateg", Order = 2)]
        public int CodigoCategoria { get; set; }
                
        [XmlElement(ElementName = "infoBasePisPasep", Order = 3)]
        public List<InformacaoBasePisPasep> InformacaoBasePisPasep { get; set; }
    }
}

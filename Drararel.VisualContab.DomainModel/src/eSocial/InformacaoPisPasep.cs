/*
 * Wraps the PIS/PASEP establishments, writing one ideEstab element per list item. The list starts
 * null, so nothing is written until it is assigned.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]
    public class InformacaoPisPasep
    {
        [XmlElement(ElementName = "ideEstab", Order = 1)]
        public List<IdentificacaoEstabelecimentoPisPasep> IdentificacaoEstabelecimento { get; set; }
    }
}

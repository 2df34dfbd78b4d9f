/*
 * Maps an establishment's PIS/PASEP data to XML. The enum inscription type is exposed as the
 * integer tpInsc, followed by nrInsc and one infoCategPisPasep element per list item.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Drararel.Framework.Core.Enumerador;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    public class IdentificacaoEstabelecimentoPisPasep
    {
        [XmlIgnore]
        public Enumeradores.TipoInscricaoESocial TipoInscricao { get; set; }
        [XmlElement(ElementName = "tpInsc", Order = 1)]
        public int TipoInscricaoInteiro
        {
            // The cast writes the enum's numeric value, not its name.
            get { return (int)TipoInscricao; }
            // The empty setter lets XmlSerializer include this computed property; anything read
            // back is dropped, so TipoInscricao keeps its value.
            set { }
        }
        
        [XmlElement(ElementName = "nrInsc", Order = 2)]
        public string NumeroInscricao { get; set; }

        /// <summary>
        /// Nothing here creates this list, so a null or empty list writes no elements.
        /// </summary>
        [XmlElement(ElementName = "infoCategPisPasep", Order = 3)]
        public List<InformacaoCategoriaPisPasep> InformacaoCategoriaPisPasep { get; set; }

    }
}

/*
 * Base establishment identification that writes the inscription type and number.
 */
using static Drararel.Framework.Core.Enumerador.Enumeradores;
using System.Xml.Serialization;

namespace Drararel.VisualContab.Domain.Reinf
{
    [Serializable]
    public class IdentificacaoEstabelecimentoBase
    {
        /// <summary>
        /// Excluded from the XML. Its integer cast is written through TipoInscricaoInteiro instead.
        /// </summary>
        [XmlIgnore]
        public TipoInscricaoESocial TipoInscricao { get; set; }

        [XmlElement(ElementName = "tpInscEstab")]
        public int TipoInscricaoInteiro
        {
            get { return (int)TipoInscricao; }
            // The empty setter lets XmlSerializer treat the property as read/write, so it is
            // written. Any value read back is discarded.
            set { }
        }

        [XmlElement(ElementName = "nrInscEstab")]
        public string NumeroInscricao { get; set; }
    }
}

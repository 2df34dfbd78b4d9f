/*
 * Maps the evtBasesFGTS event for XML: an Id attribute, then the event, employer, worker and FGTS
 * information elements in Order 0 to 3. It also holds an establishment identification whose
 * inscription type is kept as an enum but written to XML as an integer.
 */
using Drararel.VisualContab.DomainModel.eSocial.S5001;
using Drararel.Framework.Core.Enumerador;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S5003
{
    public class BasesFgts 
    {
        [XmlAttribute]
        public string Id { get; set; }

        [XmlElement(ElementName = "ideEvento", Order = 0)]
        public S5001.IdentificacaoEventoRetorno IdentificacaoEvento { get; set; }

        [XmlElement(ElementName = "ideEmpregador", Order = 1)]
        public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

        [XmlElement(ElementName = "ideTrabalhador", Order = 2)]
        public IdentificacaoTrabalhador IdentificacaoTrabalhador { get; set; }

        [XmlElement(ElementName = "infoFGTS", Order = 3)]
        public InformacaoBaseFgts InformacaoFgts { get; set; }
    }

    public class IdentificacaoEstabelecimento 
    {
        /// <summary>
        /// The serializer skips this member; only its integer mirror below reaches XML, as tpInsc.
        /// </summary>
        [XmlIgnore]
        public Enumeradores.TipoInscricaoESocial TipoInscricao { get; set; }

        [XmlElement(ElementName = "tpInsc", Order = 0)]
        public int TipoInscricaoInteiro 
        {
            get
            {
                // Writes the enum's underlying number, so the XML holds whatever number that
                // member is declared with.
                return (int) TipoInscricao;
            }
            // The setter casts a tpInsc read from XML back to TipoInscricao.
            set { TipoInscricao = (Enumeradores.TipoInscricaoESocial) value; }
        }

        [XmlElement(ElementName = "nrInsc", Order = 1)]
        public string NumeroInscricao { get; set; }

        [XmlElement(ElementName = "ideLotacao", Order = 2)]
        public IdentificacaoLotacaoS5003 IdentificacaoLotacao { get; set; }
    }
}

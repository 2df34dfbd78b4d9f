/*
 * Two XML shapes that identify an employer. They are identical except for the establishment type
 * they nest, one from R2030 and the other from R2040. Each keeps the inscription type as an enum
 * that XmlSerializer skips. That enum's integer value is written in its place as tpInsc, followed
 * by nrInsc and ideEstab.
 */
using Drararel.Framework.Core.Enumerador;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf
{
    public class IdentificacaoEmpregadorAssociacaoRecebido
    {
        [XmlIgnore]
        public Enumeradores.TipoInscricaoESocial TipoInscricao { get; set; }

        [XmlElement(ElementName = "tpInsc", Order = 0)]
        public int TipoInscricaoInteiro 
        {
            // Casts the enum to its underlying integer. The empty setter lets XmlSerializer
            // include the property and ignores any value read back.
            get { return (int)TipoInscricao; }
            set { }
        }

        [XmlElement(ElementName = "nrInsc", Order = 1)]
        public string NumeroInscricao { get; set; }

        [XmlElement(ElementName = "ideEstab", Order = 2)]
        public R2030.IdentificacaoEstabelecimento IdentificacaoEstabelecimento { get; set; }

        public IdentificacaoEmpregadorAssociacaoRecebido()
        {
            // Creating the establishment up front keeps ideEstab in the output and lets callers
            // set its fields without a null check.
            IdentificacaoEstabelecimento = new R2030.IdentificacaoEstabelecimento();
        }
    }

    public class IdentificacaoEmpregadorAssociacaoRepasse
    {
        [XmlIgnore]
        public Enumeradores.TipoInscricaoESocial TipoInscricao { get; set; }

        [XmlElement(ElementName = "tpInsc", Order = 0)]
        public int TipoInscricaoInteiro
        {
            get { return (int)TipoInscricao; }
            set { }
        }

        [XmlElement(ElementName = "nrInsc", Order = 1)]
        public string NumeroInscricao { get; set; }

        [XmlElement(ElementName = "ideEstab", Order = 2)]
        public R2040.IdentificacaoEstabelecimento IdentificacaoEstabelecimento { get; set; }

        public IdentificacaoEmpregadorAssociacaoRepasse()
        {
            IdentificacaoEstabelecimento = new R2040.IdentificacaoEstabelecimento();
        }
    }
}

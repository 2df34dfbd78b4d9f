/*
 * Serializes contractor and owner inscription data. Each enum type is hidden from XML and exposed
 * through a converted property: the contractor type as an int, which is always written, and the
 * optional owner type as a numeric string.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Drararel.Framework.Core.Enumerador;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]    
    public class InformacaoEmpresaParcial
    {
        [XmlIgnore]
        public Enumeradores.TipoInscricaoESocial TipoInscricaoContratante { get; set; }

        /// <summary>
        /// Always present in the output; an unset enum still writes its default number.
        /// </summary>
        [XmlElement(ElementName = "tpInscContrat", Order = 1)]
        public int TipoInscricaoInteiro
        {
            get { return (int)TipoInscricaoContratante; }
            // The empty setter keeps XmlSerializer willing to write the property, but nothing read
            // back reaches the enum.
            set { }
        }

        [XmlElement(ElementName = "nrInscContrat", Order = 2)]
        public string NumeroInscricaoContratante { get; set; }

        [XmlIgnore]
        public Nullable<Enumeradores.TipoInscricaoESocial> TipoInscricaoProprietario { get; set; }

        /// <summary>
        /// A null owner type returns null, which matches DefaultValue(null), so tpInscProp is left
        /// out. A value whose enum number is 1 is written as "1".
        /// </summary>
        [XmlElement(ElementName = "tpInscProp", Order = 3)]
        [DefaultValue(null)]
        public string TipoInscricaoProprietarioInteiro
        {
            // The enum is cast to its number before ToString, as
            // TipoInscricaoInteiro does.
            get { return TipoInscricaoProprietario == null ? null : ((int)TipoInscricaoProprietario.Value).ToString(); }
            set { }
        }

        [XmlElement(ElementName = "nrInscProp", Order = 4)]
        public string NumeroInscricaoProprietario { get; set; }

    }
}

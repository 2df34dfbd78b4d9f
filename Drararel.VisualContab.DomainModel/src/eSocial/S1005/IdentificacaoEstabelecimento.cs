using Drararel.Framework.Core.Enumerador;
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1005
{
    /// <summary>
    /// ideEstab: inscription of the establishment and the month its data starts to apply.
    /// </summary>
    [Serializable]
    public class IdentificacaoEstabelecimento
    {
        [XmlIgnore]
        public Enumeradores.TipoInscricaoESocial TipoInscricao { get; set; }

        /// <summary>
        /// tpInsc carries the enum's number.
        /// </summary>
        [XmlElement(ElementName = "tpInsc", Order = 1)]
        public int TipoInscricaoInteiro
        {
            get { return (int)TipoInscricao; }
            set { }
        }

        [XmlElement(ElementName = "nrInsc", Order = 2)]
        public string NumeroInscricao { get; set; }

        [XmlIgnore]
        public DateTime? InicioValidade { get; set; }

        /// <summary>
        /// Written as year and month (AAAA-MM); null leaves iniValid out.
        /// </summary>
        [XmlElement(ElementName = "iniValid", Order = 3)]
        public string InicioValidadeStr
        {
            get { return InicioValidade == null ? null : InicioValidade.Value.ToString("yyyy-MM"); }
            set { }
        }
    }
}

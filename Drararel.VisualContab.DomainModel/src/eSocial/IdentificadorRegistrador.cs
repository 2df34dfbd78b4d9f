using System;
using System.Xml.Serialization;
using Drararel.Framework.Core.Enumerador;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Public body that registers the event.
    /// </summary>
    [Serializable]
    public class IdentificadorRegistrador
    {
        /// <summary>
        /// The inscription type defaults to CNPJ.
        /// </summary>
        public IdentificadorRegistrador()
        {
            TipoInscricao = Enumeradores.TipoInscricaoESocial.CNPJ;
        }

        /// <summary>
        /// Tipo do órgão público registrador. ( 1 ocorrência )
        /// Valores válidos: 1   Órgão Público Federal do Poder Executivo, 2   Órgão Público do Poder Legislativo Federal, 3   Órgão Público do Poder Judiciário Federal, 4   Órgão Público do Poder Executivo Estadual/DF, 5   Órgão Público do Poder Legislativo Estadual/DF, 6   Órgão Público do Poder Judiciário Estadual/DF, 7   Órgão Público do Poder Executivo Municipal, 8   Órgão Público do Poder Legislativo Municipal, 9   Órgão Público do Poder Judiciário Municipal
        /// </summary>
        [XmlElement(ElementName = "tpRegistrador", Order = 1)]
        public int TipoRegistrador { get; set; }

        /// <summary>
        /// Código do tipo de inscrição do empregador. ( 1 ocorrência )
        /// </summary>
        [XmlElement(ElementName = "tpInsc", Order = 2)]
        public Enumeradores.TipoInscricaoESocial TipoInscricao { get; set; }

        /// <summary>
        /// Número de inscrição do empregador. ( 1 ocorrência )
        /// </summary>
        [XmlElement(ElementName = "nrInsc", Order = 3)]
        public string NumeroInscricao { get; set; }
    }
}

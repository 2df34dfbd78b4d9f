/*
 * Identifies an employer or batch transmitter by registration type and number; EnvioLoteEventos
 * uses it for both roles.
 */
using System;
using Drararel.Framework.Core.Enumerador;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Identificação do empregador/tranmissor do lote ( 1 ocorrência do grupo )
    /// </summary>
    public class IdentificacaoEmpregador
    {
        [XmlIgnore]
        public Enumeradores.TipoInscricaoESocial TipoInscricao { get; set; }

        /// <summary>
        /// The enum is hidden from XML and written through this integer view as tpInsc, placed
        /// before nrInsc by Order 0 and 1.
        /// </summary>
        [XmlElement(ElementName = "tpInsc", Order = 0)]
        public Int32 TipoInscricaoInteiro
        {
            get { return (Int32)TipoInscricao; }
            // The setter ignores its input, so TipoInscricao keeps its default after
            // deserialization.
            set { }
        }

        [XmlElement(ElementName = "nrInsc", Order = 1)]
        public string NumeroInscricao { get; set; }
    }
}

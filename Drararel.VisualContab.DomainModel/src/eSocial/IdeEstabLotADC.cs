using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Drararel.Framework.Core.Enumerador;
using Drararel.VisualContab.DomainModel.eSocial.S1200;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Complemento de Identificação do Estabelecimento/Lotação
    /// </summary>
    [Serializable]
    public class IdeEstabLotADC
    {
        /// <summary>
        /// Enum held in memory. Only its integer value reaches the XML.
        /// </summary>
        [XmlIgnore]
        public Enumeradores.TipoInscricaoESocial TipoInscricao { get; set; }

        /// <summary>
        /// This writes the enum's underlying number. The setter is empty, so a parsed value is
        /// ignored.
        /// </summary>
        [XmlElement(ElementName = "tpInsc", Order = 1)]
        public int TpInsc
        {
            get { return (int)TipoInscricao; }
            set { }
        }

        /// <summary>
        /// Número de inscrição do estabelecimento ( 1 ocorrência )
        /// </summary>
        [XmlElement(ElementName = "nrInsc", Order = 2)]
        public string NrInsc { get; set; }

        /// <summary>
        /// Código da lotação tributária do estabelecimento ( 1 ocorrência )
        /// </summary>
        [XmlElement(ElementName = "codLotacao", Order = 3)]
        public string CodLotacao { get; set; }

        /// <summary>
        /// Informações de remunerações de períodos anteriores ( 0 ou mais ocorrências )
        /// </summary>
        [XmlElement(ElementName = "remunPerAnt", Order = 4)]
        public List<RemuneracaoPeriodoApuracao> RemuneracaoPeriodoApuracao { get; set; }

        /// <summary>
        /// The list starts empty, so callers can add to it directly.
        /// </summary>
        public IdeEstabLotADC()
        {
            RemuneracaoPeriodoApuracao = new List<RemuneracaoPeriodoApuracao>();
        }

    }
}

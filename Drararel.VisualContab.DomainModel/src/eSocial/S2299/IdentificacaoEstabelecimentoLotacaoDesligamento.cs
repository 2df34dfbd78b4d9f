/*
 * Establishment block of a termination period, holding the registration, a lotacao code, the
 * payment details and three optional blocks. tpInsc is written from the enum's numeric value
 * through TipoInscricaoInteiro, so an enum value of 1 goes out as <tpInsc>1</tpInsc>.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Drararel.Framework.Core.Enumerador;

namespace Drararel.VisualContab.DomainModel.eSocial.S2299
{
    [Serializable]
    public class IdentificacaoEstabelecimentoLotacaoDesligamento
    {
        [XmlIgnore]
        public Enumeradores.TipoInscricaoESocial TipoInscricao { get; set; }

        [XmlElement(ElementName = "tpInsc", Order = 1)]
        public int TipoInscricaoInteiro { get => (int)TipoInscricao; set { } }

        [XmlElement(ElementName = "nrInsc", Order = 2)]
        public string NumeroInscricao { get; set; }

        [XmlElement(ElementName = "codLotacao", Order = 3)]
        public string CodigoLotacao { get; set; }

        /// <summary>
        /// Each list item becomes its own detVerbas element with no wrapper element, and a null
        /// list writes none.
        /// </summary>
        [XmlElement(ElementName = "detVerbas", Order = 4)]
        public List<DetalhamentoVerbasRescisorias> DetalhamentoVerbasRescisorias { get; set; }

        [XmlElement(ElementName = "infoSaudeColet", Order = 5)]
        public InformacaoSaudeColetiva InformacaoSaudeColetiva { get; set; }

        [XmlElement(ElementName = "infoAgNocivo", Order = 6)]
        public InformacaoAgenteNocivo InformacaoAgenteNocivo { get; set; }

        [XmlElement(ElementName = "infoSimples", Order = 7)]
        public InformacaoSimples InformacaoSimples { get; set; }
    }
}

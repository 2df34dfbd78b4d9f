/*
 * Termination payments under verbasResc. Each DemonstrativoValorDevido item becomes a separate
 * dmDev element, followed by the procJurTrab and infoMV blocks, which are left out when null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2299
{
    [Serializable]
    public class VerbasRescisoria
    {
        [XmlElement(ElementName = "dmDev", Order = 1)]
        public List<DemonstrativoValorDevido> DemonstrativoValorDevido { get; set; }

        [XmlElement(ElementName = "procJurTrab", Order = 2)]
        public ProcessoJudicialTrabalhista ProcessoJudicialTrabalhista { get; set; }

        [XmlElement(ElementName = "infoMV", Order = 3)]
        public InformacaoMultiploVinculo InformacaoMultiploVinculo { get; set; }
    }
}

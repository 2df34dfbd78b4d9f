/*
 * Collects the monthly consolidations, writing one consolidApurMen element for each
 * TotalizadorApuracaoMensal in the list. A null list writes nothing.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Drararel.VisualContab.DomainModel.eSocial.S5002;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]
    public class TotalizadorImpostoRenda
    {
        /// <summary>
        /// Consolidação de apuração mensal.
        /// </summary>
        [XmlElement(ElementName = "consolidApurMen", Order = 1)]
        public List<TotalizadorApuracaoMensal> ConsolidacaoApuracaoMensal { get; set; }
    }
}

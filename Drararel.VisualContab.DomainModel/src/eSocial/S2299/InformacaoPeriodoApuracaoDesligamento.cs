/*
 * Wraps a single ideEstabLot block for the current period, written as infoPerApur inside a dmDev
 * entry.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2299
{
    [Serializable]
    public class InformacaoPeriodoApuracaoDesligamento
    {
        [XmlElement(ElementName = "ideEstabLot", Order = 1)]
        public IdentificacaoEstabelecimentoLotacaoDesligamento IdentificacaoEstabelecimentoLotacao { get; set; }
    }
}

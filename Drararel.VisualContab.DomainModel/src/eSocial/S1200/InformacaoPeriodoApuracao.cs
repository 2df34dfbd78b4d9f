/*
 * Wraps the establishment identification for the current period. The constructor creates it, so
 * ideEstabLot is always written and can be filled in place.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1200;

[Serializable]
public class InformacaoPeriodoApuracao
{
    public InformacaoPeriodoApuracao()
    {
        this.IdentificacaoEstabelecimentoLotacao = new IdentificacaoEstabelecimentoLotacao();
    }

    [XmlElement(ElementName = "ideEstabLot", Order = 1)]
    public IdentificacaoEstabelecimentoLotacao IdentificacaoEstabelecimentoLotacao { get; set; }

}

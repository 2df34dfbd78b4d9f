/*
 * Wraps the two labor-regime bodies. The constructor creates the celetista body, so infoCeletista
 * is written unless it is reset to null; infoEstatutario appears only when assigned.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial;

[Serializable]
public class InformacaoRegimeTrabalhista
{
    public InformacaoRegimeTrabalhista()
    {
        this.InformacaoCeletista = new InformacaoCeletista();
    }

    [XmlElement(ElementName = "infoCeletista", Order = 1)]
    public InformacaoCeletista InformacaoCeletista { get; set; }

    [XmlElement(ElementName = "infoEstatutario", Order = 2)]
    public InformacaoEstatutario InformacaoEstatutario { get; set; }
}

/*
 * Each list entry is written as a repeated detOper element without a wrapper; a null list writes
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial;

[Serializable]
public class InformacaoSaudeColetiva 
{
    [XmlElement(ElementName = "detOper", Order = 1)]
    public List<DetalhamentoOperadoraPlanoSaude> DetalhamentoOperadoraSaude { get; set; }
}

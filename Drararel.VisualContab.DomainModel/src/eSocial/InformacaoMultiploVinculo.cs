/*
 * XML body for multiple-employment info. indMV is always written. Each list item becomes its own
 * remunOutrEmpr element with no wrapper, and a null list writes none.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial;

[Serializable]
public class InformacaoMultiploVinculo
{
    [XmlElement(ElementName = "indMV", Order = 1)]
    public int IndicativoMultiploVinculo { get; set; }

    [XmlElement(ElementName = "remunOutrEmpr", Order = 2)]
    public List<RemuneracaoOutraEmpresa> RemunaracaoOutraEmpresa { get; set; }
}

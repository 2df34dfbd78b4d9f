/*
 * Base of the infoEmpregador variants, carrying only idePeriodo. On its own it forms the exclusao
 * payload.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1000
{
    [Serializable]
    public class InformacaoEmpregadorBase
    {
        [XmlElement(ElementName = "idePeriodo", Order = 1)]
        public IdentificacaoPeriodo IdentificacaoPeriodo { get; set; }
    }
}

using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2240
{
    /// <summary>
    /// Another form of the exposure event, where element names come from the property names and Id
    /// is written as an element rather than an attribute.
    /// </summary>
    [Serializable]
    public class EvtExpRisco
    {
        #region Atributos

        [XmlElement(Order = 1)]
        public string Id { get; set; }

        [XmlElement(Order = 2)]
        public IdentificacaoEventoNaoPeriodico IdeEvento { get; set; }

        [XmlElement(Order = 3)]
        public IdentificacaoEmpregador IdeEmpregador { get; set; }

        [XmlElement(Order = 4)]
        public IdentificacaoVinculo IdeVinculo { get; set; }

        [XmlElement(Order = 5)]
        public InfoExpRisco InfoExpRisco { get; set; }

        #endregion Atributos

        #region Constructores
        #endregion Constructores
    }
}

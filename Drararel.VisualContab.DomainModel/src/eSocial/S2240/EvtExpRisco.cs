using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2240
{
    /// <summary>
    /// Another form of the exposure event, with the schema's element names and Id written as an
    /// attribute.
    /// </summary>
    [Serializable]
    public class EvtExpRisco
    {
        #region Atributos

        [XmlAttribute("Id")]
        public string Id { get; set; }

        [XmlElement(ElementName = "ideEvento", Order = 2)]
        public IdentificacaoEventoNaoPeriodico IdeEvento { get; set; }

        [XmlElement(ElementName = "ideEmpregador", Order = 3)]
        public IdentificacaoEmpregador IdeEmpregador { get; set; }

        [XmlElement(ElementName = "ideVinculo", Order = 4)]
        public IdentificacaoVinculo IdeVinculo { get; set; }

        [XmlElement(ElementName = "infoExpRisco", Order = 5)]
        public InfoExpRisco InfoExpRisco { get; set; }

        #endregion Atributos

        #region Constructores
        #endregion Constructores
    }
}

/*
 * Body of the S2240 exposure event: Id is written as an attribute, and ideEvento, ideEmpregador,
 * ideVinculo and infoExpRisco are written as child elements in their Order sequence. Every child
 * object starts null, so each one must be assigned before serializing, or its element is left out.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using Drararel.VisualContab.DomainModel.eSocial.S2210;

namespace Drararel.VisualContab.DomainModel.eSocial.S2240
{
    [Serializable] 
    public class EventoExposicaoRisco
    {
        #region Atributos
        /// <Id "identificador" da TAG a ser assinada, de ocorrência obrigatória>
        [XmlAttribute(AttributeName = "Id")]
        public string Id { get; set; }

        [XmlElement(ElementName = "ideEvento", Order = 1)]
        public IdentificacaoEventoNaoPeriodico IdentificacaoEvento { get; set; }
        
        [XmlElement(ElementName = "ideEmpregador", Order = 3)]
        public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

        [XmlElement(ElementName = "ideVinculo", Order = 4)]
        public IdentificacaoVinculo IdentificacaoVinculo { get; set; }

        /// <summary>
        /// InformacaoExposicaoRisco's constructor creates empty lists for activities, agents and
        /// responsible persons, so those lists can be added to right away.
        /// </summary>
        [XmlElement(ElementName = "infoExpRisco", Order = 5)]
        public InformacaoExposicaoRisco InformacaoExposicaoRisco { get; set; }
        #endregion Atributos

        #region Constructores
        #endregion Constructores
    }
}

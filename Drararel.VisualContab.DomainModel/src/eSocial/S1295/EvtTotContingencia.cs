using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using System;
using System.Text.Json.Serialization;
using System.Xml;
using System.Xml.Serialization;


namespace Drararel.VisualContab.DomainModel.eSocial.S1295
{
    /// <summary>
    /// Unlike the other events, ideEmpregador and ideRespInf use their property names as element names.
    /// </summary>
    [Serializable]
    public class EvtTotContingencia
    {
        /// <summary>
        /// Id is written as an attribute of the event element.
        /// </summary>
        [XmlAttribute]
        public string Id { get; set; }

        /// <summary>
        /// [ideEvento] Informações de identificação do evento.
        /// </summary>
        [XmlElement(ElementName = "ideEvento", Order = 2)]
        public IdentificacaoEventoNaoPeriodico ideEvento { get; set; }

        /// <summary>
        /// [ideEmpregador] Informações de identificação do empregador ou órgão público.
        /// </summary>
        [XmlElement(Order = 3)]
        public IdentificacaoEmpregador ideEmpregador { get; set; }

        /// <summary>
        /// [ideRespInf] Informações do profissional responsável pelos registros do evento de Totalização da Contingência da Contribuição
        /// Patronal de Empregador ou Órgão Publico.
        /// </summary>
        [XmlElement(Order = 4)]
        public Sped.IdentificacaoResponsavelInformacao ideRespInf { get; set; }
    }
}

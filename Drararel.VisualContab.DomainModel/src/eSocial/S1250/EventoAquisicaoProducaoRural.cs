using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using System;
using System.Text.Json.Serialization;
using System.Xml;
using System.Xml.Serialization;


namespace Drararel.VisualContab.DomainModel.eSocial.S1250
{
    /// <summary>
    /// S-1250 – Aquisição de Produção Rural.
    /// </summary>
    [Serializable]
    public class EventoAquisicaoProducaoRural 
    {
        /// <summary>
        /// Id attribute of evtAquisProd.
        /// </summary>
        [XmlAttribute]
        public string Id { get; set; }

        /// <summary>
        /// [ideEvento] Informações de identificação do evento.
        /// </summary>
        [XmlElement(ElementName = "ideEvento", Order = 0)]
        public IdentificacaoEventoPeriodico IdentificacaoEvento { get; set; }

        /// <summary>
        /// [ideEmpregador] Informações de identificação do empregador ou órgão público.
        /// </summary>
        [XmlElement(ElementName = "ideEmpregador", Order = 1)]
        public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

        /// <summary>
        /// [infoAquisProd] Informações do evento de Aquisição de Produção Rural.
        /// </summary>
        [XmlElement(ElementName = "infoAquisProd", Order = 2)]
        public InformacaoAquisicaoProducaoRural InformacaoAquisicaoProducaoRural { get; set; }
    }
}

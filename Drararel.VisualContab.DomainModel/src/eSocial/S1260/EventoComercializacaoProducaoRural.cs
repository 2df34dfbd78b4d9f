using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using System;
using System.Text.Json.Serialization;
using System.Xml;
using System.Xml.Serialization;


namespace Drararel.VisualContab.DomainModel.eSocial.S1260
{
    /// <summary>
    ///  S-1260 – Comercialização da Produção Rural  
    /// </summary>
    [Serializable]
    public class EventoComercializacaoProducaoRural
    {
        /// <summary>
        /// Id attribute of evtComProd.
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
        /// [infoComProd] Informações de Comercialização de Produção.
        /// </summary>
        [XmlElement(ElementName = "infoComProd", Order = 2)]
        public InformacaoComercializacaoProducaoRural InformacaoComercializacaoProducaoRural { get; set; }
    }
}

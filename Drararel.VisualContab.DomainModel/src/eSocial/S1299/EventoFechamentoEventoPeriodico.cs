using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using System;
using System.Text.Json.Serialization;
using System.Xml;
using System.Xml.Serialization;


namespace Drararel.VisualContab.DomainModel.eSocial.S1299
{
    /// <summary>
    /// S-1299 - Fechamento dos Eventos Periódicos.
    /// </summary>
    [Serializable]
    public class EventoFechamentoEventoPeriodico
    {
        /// <summary>
        /// Id attribute of evtFechaEvPer.
        /// </summary>
        [XmlAttribute]
        public string Id { get; set; }

        /// <summary>
        /// [ideEvento] Informações de identificação do Evento.
        /// </summary>
        [XmlElement(ElementName = "ideEvento",Order =0)]
        public IdentificacaoEventoPeriodico IdentificacaoEvento { get; set; }

        /// <summary>
        /// [ideEmpregador] Informações de identificação do empregador ou órgão público.
        /// </summary>
        [XmlElement(ElementName = "ideEmpregador", Order = 1)]
        public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

        /// <summary>
        /// [infoFech]Informações de Fechamento dos Eventos Periódicos.
        /// </summary>
        [XmlElement(ElementName = "infoFech", Order = 2)]
        public InformacaoFechamento InformacaoFechamento { get; set; }
    }
}

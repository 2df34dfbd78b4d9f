using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using System;
using System.Text.Json.Serialization;
using System.Xml;
using System.Xml.Serialization;


namespace Drararel.VisualContab.DomainModel.eSocial.S1298
{
    /// <summary>
    /// S-1298 - Reabertura dos eventos periódicos.
    /// </summary>
    [Serializable]
    public class EventoReaberturaEventoPeriodico
    {
        /// <summary>
        /// Id attribute of evtReabreEvPer; the reopening carries only identification blocks.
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
    }
}

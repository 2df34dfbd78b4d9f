using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1300
{
    /// <summary>
    ///   S-1300 - Contribuição Sindical Patronal.
    /// </summary>
    [Serializable]
    public class EventoContribuicaoPatronal
    {
        /// <summary>
        /// Id attribute of evtContrSindPatr.
        /// </summary>
        [XmlAttribute]
        public string Id { get; set; }

        /// <summary>
        /// [ideEvento] Informações de identificação do evento
        /// </summary>
        [XmlElement(ElementName = "ideEvento", Order = 1)]
        public IdentificacaoEventoPeriodico IdentificacaoEvento { get; set; }

        /// <summary>
        /// [ideEmpregador] Informações de identificação do empregador ou órgão público
        /// </summary>
        [XmlElement(ElementName = "ideEmpregador", Order = 2)]
        public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

        /// <summary>
        /// [contribSind] Informações de Contribuição Sindical do Empregador.
        /// </summary>
        [XmlElement(ElementName = "contribSind", Order = 3)]
        public List<ContribuicaoSindicalPatronal> ContribuicaoSindicalPatronal { get; set; }
    }
}

using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using System;
using System.Text.Json.Serialization;
using System.Xml.Serialization;


namespace Drararel.VisualContab.DomainModel.eSocial.S2190
{
    /// <summary>
    /// S-2190 – Registro Preliminar de Trabalhador.
    /// Finalidade: Evento de preenchimento obrigatório e utilizado somente por empregadores que ainda não dispõem de equipamentos
    /// ou acesso necessários para realizar a comunicação de admissão no evento S-2200. Referências Normativas: Arts. 29, 40 e 41 do
    /// Decreto 3.048/99; Arts. 3º, inciso II, 4º e 5º da IN SRP/MPS nº 02/08.
    /// Evento: Registro Preliminar de Trabalhador (S-2190)
    /// </summary>
    [Serializable]
    public class EventoAdmissaoPreliminar
    {
        /// <summary>
        /// Written as the Id attribute of evtAdmPrelim instead of as a child element.
        /// </summary>
        [XmlAttribute]
        public string Id { get; set; }

        /// <summary>
        /// [ideEvento] Informações de identificação do evento.
        /// </summary>
        [XmlElement(ElementName = "ideEvento", Order = 1)]
        public IdentificacaoEventoNaoPeriodico IdentificacaoEvento { get; set; }

        /// <summary>
        /// [ideEmpregador] Informações de identificação do empregador ou órgão público.
        /// </summary>
        [XmlElement(ElementName = "ideEmpregador", Order = 2)]
        public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

        /// <summary>
        /// [infoRegPrelim] Informações do Registro Preliminar do Trabalhador.
        /// </summary>
        [XmlElement(ElementName = "infoRegPrelim", Order = 3)]
        public InformacaoRegistroPreliminar InformacaoRegistroPreliminar { get; set; }
    }
}

using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2241
{
    /// <summary>
    /// Event body for S2241. Its elements carry Order and an ElementName, so each is written under
    /// its schema name, for example "ideEvento".
    /// </summary>
    [Serializable]
    public class EvtInsApo
    {
        #region Atributos

        /// <Opção de indicação do evento a ser enviado>
        [XmlAttribute("Id")]
        public string Id { get; set; }

        /// <Identificação do evento não periodico>
        [XmlElement(ElementName = "ideEvento", Order = 2)]
        public IdentificacaoEventoNaoPeriodico IdeEvento { get; set; }

        /// <Identificação do Empregador, caso tenha transmitido>
        [XmlElement(ElementName = "ideEmpregador", Order = 3)]
        public IdentificacaoEmpregador IdeEmpregador { get; set; }

        /// <Identificação do trabalhador com vinculo ativo>
        [XmlElement(ElementName = "ideVinculo", Order = 4)]
        public IdentificacaoVinculo IdeVinculo { get; set; }

        /// <Informações sobre insalubridade e/ou periculosidade>
        [XmlElement(ElementName = "insalPeric", Order = 5)]
        public InsalubridadePericulosidade InsalPeric { get; set; }

        /// <Informações sobre aposentadoria especial>
        [XmlElement(ElementName = "aposentEsp", Order = 6)]
        public AposentadoriaEspecial AposentEsp { get; set; }

        #endregion Atributos

        #region Constructores
        #endregion Constructores
    }
}

using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2241
{
    /// <summary>
    /// Event body for S2241. Its elements carry Order but no ElementName, so each is written under
    /// its property name, for example "IdeEvento".
    /// </summary>
    [Serializable]
    public class EvtInsApo
    {
        #region Atributos

        /// <Opção de indicação do evento a ser enviado>
        [XmlElement(Order = 1)]
        public string Id { get; set; }

        /// <Identificação do evento não periodico>
        [XmlElement(Order = 2)]
        public IdentificacaoEventoNaoPeriodico IdeEvento { get; set; }

        /// <Identificação do Empregador, caso tenha transmitido>
        [XmlElement(Order = 3)]
        public IdentificacaoEmpregador IdeEmpregador { get; set; }

        /// <Identificação do trabalhador com vinculo ativo>
        [XmlElement(Order = 4)]
        public IdentificacaoVinculo IdeVinculo { get; set; }

        /// <Informações sobre insalubridade e/ou periculosidade>
        [XmlElement(Order = 5)]
        public InsalubridadePericulosidade InsalPeric { get; set; }

        /// <Informações sobre aposentadoria especial>
        [XmlElement(Order = 6)]
        public AposentadoriaEspecial AposentEsp { get; set; }

        #endregion Atributos

        #region Constructores
        #endregion Constructores
    }
}

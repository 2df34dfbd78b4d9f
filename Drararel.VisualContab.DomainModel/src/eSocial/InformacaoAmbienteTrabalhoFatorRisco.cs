using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Environment code with optional activity data and a full risk factor.
    /// </summary>
    [Serializable]
    public class InformacaoAmbienteTrabalhoFatorRisco
    {
        /// <summary>
        /// Código do ambiente analisado que consta no LTCAT (ou documento equivalente) – campo codAmb do evento S-1060 ( 1 ocorrência )
        /// </summary>
        [XmlElement(ElementName = "codAmb", Order = 1)]
        public string CodigoAmbiente { get; set; }

        /// <summary>
        /// Atividades exercidas pelo trabalhador diretamente relacionadas ao fator de risco informado e que foram consideradas na análise deste ( 0 ou 1 ocorrência do grupo )
        /// </summary>
        [XmlElement(ElementName = "infoAtiv", Order = 2)]
        public InfoAtiv InformacaoAtividade { get; set; }

        /// <summary>
        /// Fatores de risco ( 1 ocorrência )
        /// </summary>
        [XmlElement(ElementName = "fatRisco", Order = 3)]
        public FatRisco FatorRisco { get; set; }
    }
}

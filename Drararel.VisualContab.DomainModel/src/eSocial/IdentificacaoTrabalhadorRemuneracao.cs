using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Child elements follow the numbered Order, so cpfTrab comes first and infoInterm last.
    /// </summary>
    [Serializable]
    public class IdentificacaoTrabalhadorRemuneracao
    {
        /// <summary>
        /// CPF do trabalhador.<br/>
        /// Validação: Deve ser um CPF válido.
        /// </summary>
        [XmlElement(ElementName = "cpfTrab", Order = 1)]
        public string CpfTrabalhador { get; set; }

        /// <summary>
        /// Informações de Múltiplos Vínculos.<br/>
        /// Preenchimento Obrigatório:  Se o QtdLanctos no evento de totalização for maior que o número de trabalhadores a serem identificados nas remunerações feitas por esse órgão público neste período de apuração. Caso contrário, não preencher.
        /// </summary>
        [XmlElement(ElementName = "infoMV", Order = 2)]
        public InformacaoMultiploVinculo InformacaoMultiploVinculo { get; set; }

        /// <summary>
        /// Informações complementares do trabalhador.<br/>
        /// Prezenchimento obrigatório se o valor de QtdLanctos no S-5002 for igual ao ao número de trabalhadores a serem identificados nas remunerações feitas pelo órgão público, neste período de apuração e OrgPublico for 1. Caso contrário, não preencher.
        /// </summary>
        [XmlElement(ElementName = "infoComplem", Order = 3)]
        public InformacaoComplementar InformacaoComplementar { get; set; }

        /// <summary>
        /// Left null, procJudTrab is not written.
        /// </summary>
        [XmlElement(ElementName = "procJudTrab", Order = 4)]
        public ProcessoJudicialTrabalhista ProcessoJudicial { get; set; }

        /// <summary>
        /// Each list item becomes its own infoInterm element; a null list writes nothing.
        /// </summary>
        [XmlElement(ElementName = "infoInterm", Order = 5)]
        public List<InformacaoIntermitente> InformacaoIntermitente { get; set; }

    }
}

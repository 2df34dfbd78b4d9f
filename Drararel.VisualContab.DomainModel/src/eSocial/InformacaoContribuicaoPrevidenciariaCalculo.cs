using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// All three values are always written; the doubles default to 0.
    /// </summary>
    [Serializable]
    public class InformacaoContribuicaoPrevidenciariaCalculo
    { 
        /// <summary>
        /// Identificação da receita de acordo com a codificação do SICON (Sistema de Cadastro e Contas Correntes Previdenciárias).
        /// </summary>
        [XmlElement(ElementName = "tpCR", Order = 1)]
        public int TpCR { get; set; }

        /// <summary>
        /// Campo que armazena o valor, em reais, da contribuição previdenciária cujo fato gerador ocorreu no período de apuração do CNPJ declarante, em decorrência da repercussão da informação de determinada parcela constante da remuneração paga, devida ou creditada a trabalhador avulso, empregado ou contribuinte individual.
        /// </summary>
        [XmlElement(ElementName = "vrCpSeg", Order = 2)]
        public double VrCpSeg { get; set; }

        /// <summary>
        /// Campo que armazena o valor descontado, em reais, do trabalhador identificado no evento referente à contribuição devida pelo citado trabalhador.
        /// </summary>
        [XmlElement(ElementName = "vrDescSeg", Order = 3)]
        public double VrDescSeg { get; set; }
    }
}

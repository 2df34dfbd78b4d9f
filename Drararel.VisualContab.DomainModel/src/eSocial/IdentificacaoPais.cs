using System;
using System.Xml.Serialization;


namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Country and tax ID of a beneficiary abroad. indNIF is always written as an integer.
    /// </summary>
    [Serializable]
    public class IdentificacaoPais
    {
        /// <summary>
        /// País de residência do beneficiário – Tabela 6/ Unasul
        /// </summary>
        [XmlElement(ElementName = "codPais", Order = 1)]
        public string CodigoPais { get; set; }

        /// <summary>
        /// Indicativo de obtenção do NIF
        /// 1- sim, 2- não, 3- inexigível
        /// </summary>
        [XmlElement(ElementName = "indNIF", Order = 2)]
        public int IndicativoNumeroIdentificacaoFiscal { get; set; }

        /// <summary>
        /// Número de Identificação Fiscal do beneficiário no exterior.
        /// </summary>
        [XmlElement(ElementName = "nifBenef", Order = 3)]
        public string NumeroIdentificacaoFiscal { get; set; }


        /// <summary>
        /// Grupo que detalha o endereço do exterior. ( 0 ou 1 ocorrência do grupo )
        /// </summary>
        [XmlElement(Order = 4)]
        public EnderecoExterior EnderecoExterior { get; set; }
    }
}

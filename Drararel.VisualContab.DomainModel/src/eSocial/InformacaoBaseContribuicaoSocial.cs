using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// The indicator and type are ints and always written, 0 when unset.
    /// </summary>
    [Serializable]
    public class InformacaoBaseContribuicaoSocial
    {
        /// <summary>
        /// Indicativo de pagamento na competência de 13º salário.<br/>
        /// Valores válidos 0 - Base de pagamento não é de 13º salário 1 - Base de pagamento de 13º salário
        /// </summary>
        [XmlElement(ElementName = "ind13", Order = 1)]
        public int IndicativoDecimoTerceiro { get; set; }

        /// <summary>
        /// Tipo a que se refere o valor informado.
        /// </summary>
        [XmlElement(ElementName = "tpValor", Order = 2)]
        public int TipoValor { get; set; }

        /// <summary>
        /// Written as a double with a decimal point, e.g. 1500.5.
        /// </summary>
        [XmlElement(ElementName = "valor", Order = 3)]
        public double Valor { get; set; }
    }
}

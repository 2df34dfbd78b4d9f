using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Same layout as the social contribution base, with PisPasep element names.
    /// </summary>
    [Serializable]
    public class InformacaoBasePisPasep
    {
        /// <summary>
        /// Indicativo de pagamento na competência de 13º salário.
        /// </summary>
        [XmlElement(ElementName = "ind13", Order = 1)]
        public int IndicativoDecimoTerceiro { get; set; }

        /// <summary>
        /// Tipo a que se refere o valor informado.
        /// </summary>
        [XmlElement(ElementName = "tpValorPisPasep", Order = 2)]
        public int TipoValor { get; set; }

        /// <summary>
        /// Base de cálculo PIS/PASEP
        /// </summary>
        [XmlElement(ElementName = "valorPisPasep", Order = 3)]
        public double Valor { get; set; }
    }
}

using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Values are double, so they are written with the serializer's invariant decimal point.
    /// </summary>
    [Serializable]
    public class CalculoTerceiros
    {
        /// <summary>
        /// Revenue code is an int and always written, 0 when unset.
        /// </summary>
        [XmlElement(ElementName = "tpCR", Order = 1)]
        public int CodigoReceita { get; set; }

        /// <summary>
        /// Campo que armazena o valor devido, em reais, de todas e quaisquer contribuições sociais destinadas a Outras Entidades e Fundos (Terceiros), cujo fato gerador ocorreu no período de apuração do CNPJ declarante tendo como base, de incidência a remuneração do trabalhador identificado neste evento.
        /// </summary>
        [XmlElement(ElementName = "vrCsSegTerc", Order = 2)]
        public double ValorDevido { get; set; }

        /// <summary>
        /// Campo que armazena o valor descontado, em reais, do trabalhador identificado no evento de todas e quaisquer contribuições sociais destinadas a Outras Entidades e Fundos (Terceiros), cujo fato gerador ocorreu no período de apuração do CNPJ declarante tendo como base, de incidência a remuneração do citado trabalhador.
        /// </summary>
        [XmlElement(ElementName = "vrDescTerc", Order = 3)]
        public double ValorDescontado { get; set; }
    }
}

using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Holds only the receipt number of the originating event.
    /// </summary>
    [Serializable]
    public class ComunicacaoAcidenteTrabalhoOrigem
    {
        /// <summary>
        /// Número do recibo de envio do evento S-2210 relativo ao acidente/doença que deu origem à afastamento corrente.<br/>
        /// Preenchimento Obrigatório: Caso tenha informação de afastamento em processo sem identificação de resultado previdenciário.<br/>
        /// Validação: O recibo indicado deve ser Válido para o servidor/trabalhador, ou seja, para o mesmo CPF Beneficiário.
        /// </summary>
        [XmlElement(ElementName = "nrRecCatOrig", Order = 1)]
        public string NumeroReciboCatOrigem { get; set; }

    }
}

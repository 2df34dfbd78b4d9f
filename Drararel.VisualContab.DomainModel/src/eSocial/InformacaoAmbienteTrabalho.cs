using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Environment code paired with one risk factor code.
    /// </summary>
    [Serializable]
    public class InformacaoAmbienteTrabalho
    {
        /// <summary>
        /// Código do ambiente analisado que consta no LTCAT (ou documento equivalente) ( 1 ocorrência )
        /// </summary>
        [XmlElement(ElementName="codAmb", Order = 1)]
        public string CodigoAmbiente { get; set; }

        /// <summary>
        /// Fatores de risco no ambiente ( 1 ocorrência )
        /// </summary>
        [XmlElement(ElementName = "fatRisco", Order = 2)]
        public FatRiscoPeric FatorRisco { get; set; }
    }
}

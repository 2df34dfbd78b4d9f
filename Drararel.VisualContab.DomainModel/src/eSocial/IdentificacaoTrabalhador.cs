using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Worker identified by CPF and NIS strings, written as given.
    /// </summary>
    [Serializable]
    public class IdentificacaoTrabalhador
    {
        /// <summary>
        /// CPF do Trabalhador
        /// </summary>
        [XmlElement(ElementName = "cpfTrab", Order = 1)]
        public string CpfTrabalhador { get; set; }

        /// <summary>
        /// Número de Identificação Social (NIS) do Trabalhador
        /// </summary>
        [XmlElement(ElementName = "nisTrab", Order = 2)]
        public string NisTrabalhador { get; set; }
    }
}

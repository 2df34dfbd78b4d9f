/*
 * Wraps a worker's Brazilian-resident address under the brasil element.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]
    public class EnderecoTrabalhador
    {
        /// <summary>
        /// Informações do trabalhador residente no Brasil.
        /// </summary>
        [XmlElement(ElementName = "brasil", Order = 1)]
        public TrabalhadorResidenteBrasil TrabalhadorResidenteBrasil { get; set; }

        /// <summary>
        /// Builds the nested object up front, so callers can set its fields directly and brasil is
        /// written unless replaced with null.
        /// </summary>
        public EnderecoTrabalhador()
        {
            TrabalhadorResidenteBrasil = new TrabalhadorResidenteBrasil();
        }
    }
}

using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// Exposure degree, always written as an integer.
    /// </summary>
    [Serializable]
    public class InformacaoAgenteNocivo
    {
        /// <summary>
        /// Grau de exposição ao agente nocivo, ( 1 ocorrência )
        /// </summary>
        [XmlElement(ElementName = "grauExp", Order = 1)]
        public int GrauExposicao { get; set; }
    }
}

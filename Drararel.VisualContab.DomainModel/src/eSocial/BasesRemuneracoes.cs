using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    /// <summary>
    /// indIncid is a string, codCateg an int that is always written.
    /// </summary>
    [Serializable]
    public class BasesRemuneracoes
    {
        /// <summary>
        /// Indicativo da relação entre o beneficiário e o recolhimento da contribuição ou outras informações de interesse da Previdência Social.
        /// </summary>
        [XmlElement(ElementName = "indIncid", Order = 1)]
        public string IndicativoIncidencia { get; set; }
        [XmlElement(ElementName = "codCateg", Order = 2)]
        public int CodigoCategoria { get; set; }
    }
}

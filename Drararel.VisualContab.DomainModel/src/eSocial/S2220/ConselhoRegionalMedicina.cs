/*
 * Holds a medical council registration as two strings, written as nrCRM and then ufCRM in the
 * order given by each element's Order value.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2220
{
    [System.Serializable]
    public class ConselhoRegionalMedicina
    {
        #region Atributos

        [XmlElement(ElementName = "nrCRM", Order = 1)]
        public string Numero { get; set; }

        [XmlElement(ElementName = "ufCRM", Order = 2)]
        public string Uf { get; set; }

        #endregion Atributos

        #region Constructores
        #endregion Constructores
    }
}

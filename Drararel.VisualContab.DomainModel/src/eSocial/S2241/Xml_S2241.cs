using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2241
{
    /// <summary>
    /// Has no XmlRoot, so the root element takes the class name and has no namespace.
    /// </summary>
    [Serializable]
    public class Xml_S2241
    {
        #region Atributos

        public EvtInsApo EvtInsApo { get; set; }

        #endregion Atributos

        #region Constructores

        /// <Construtor padrão do Xml_S2241>
        public Xml_S2241()
        {
            // Creates the event up front so its members can be assigned directly.
            EvtInsApo = new EvtInsApo();
        }

        #endregion Constructores
    }
}

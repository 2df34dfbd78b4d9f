/*
 * Root wrapper for the S2241 event, serialized as an eSocial element in the evtInsApo namespace
 * with one evtInsApo child.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2241
{
    [Serializable]
    [XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtInsApo/v02_05_00")]
    public class Xml_S2241
    {
        #region Atributos

        [XmlElement(ElementName = "evtInsApo")]
        public EvtInsApo EvtInsApo { get; set; }

        #endregion Atributos

        #region Constructores

        /// <Construtor padrão do Xml_S2241>
        public Xml_S2241()
        {
            // EvtInsApo starts empty; InsalPeric and AposentEsp can be built with their Tipo
            // constructors, where 1 fills the start group, 2 the change group and 3 the end group.
            EvtInsApo = new EvtInsApo();
        }

        #endregion Constructores
    }
}

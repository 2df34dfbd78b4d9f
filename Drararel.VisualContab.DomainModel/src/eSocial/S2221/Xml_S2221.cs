/*
 * Root wrapper that serializes an S2221 toxicological exam event as an eSocial element in the
 * evtToxic schema namespace, with the event body written as its evtToxic child.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2221
{
    [Serializable]
    [XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtToxic/v_S_01_03_00")]
    public class Xml_S2221
    {
        #region Atributos

        [XmlAttribute(AttributeName = "AtributoNamespace")]
        public string AtributoNamespace
        {
            get
            {
                return "http://www.esocial.gov.br/schema/evt/evtToxic/v_S_01_03_00";
            }
        }

        [XmlElement(ElementName = "evtToxic")]
        public EventoToxicologico EventoToxicologico { get; set; }

        #endregion Atributos

        #region Constructores

        /// <Construtor padrão do Xml_S2221>
        public Xml_S2221()
        {
            // The constructor creates the event body, so a new wrapper already has an object whose
            // Id and nested groups can be set directly.
            EventoToxicologico = new EventoToxicologico();
        }

        #endregion Construtores
    }
}

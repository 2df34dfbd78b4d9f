/*
 * Root wrapper for the S2230 temporary leave event, serialized as an eSocial element in the
 * evtAfastTemp namespace with one evtAfastTemp child.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2230
{
    [Serializable]
    [XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtAfastTemp/v_S_01_03_00")]
    public class Xml_S2230
    {
        #region Atributos

        [XmlElement(ElementName = "evtAfastTemp")]
        public EventoAfastamentoTemporario EventoAfastamentoTemporario { get; set; }

        #endregion Atributos

        #region Constructores

        /// <Construtor padrão do Xml_S2230>
        public Xml_S2230()
        {
            // Allocated up front so callers can set Id and the nested groups without first
            // creating the event.
            EventoAfastamentoTemporario = new EventoAfastamentoTemporario();
        }

        #endregion Constructores
    }
}

/*
 * Root wrapper for the S2260 intermittent call-up event, serialized as an eSocial element in the
 * evtConvInterm namespace with one evtConvInterm child.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Drararel.VisualContab.DomainModel.eSocial.S2260
{
    [Serializable]
    [XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtConvInterm/v_S_01_03_00")]
    public class Xml_S2260
    {
        #region Atributos

        [XmlElement(ElementName = "evtConvInterm")]
        public EventoConvocacaoIntermitente EventoConvocacaoIntermitente { get; set; }

        #endregion Atributos

        #region Constructores

        public Xml_S2260()
        {
            // Created at construction, so a new wrapper already holds an evtConvInterm object
            // ready to fill.
            EventoConvocacaoIntermitente = new EventoConvocacaoIntermitente();
        }

        #endregion Constructores
    }
}

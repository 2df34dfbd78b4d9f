/*
 * Root wrapper for the S2240 exposure event, serialized as an eSocial element in the evtExpRisco
 * namespace.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Drararel.VisualContab.DomainModel.eSocial.S2240
{
    [Serializable]
    [XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtExpRisco/v_S_01_03_00")]
    public class Xml_S2240
    {
        #region Atributos
        
        [XmlElement(ElementName = "evtExpRisco")]
        public EventoExposicaoRisco EventoExposicaoRisco { get; set; }

        #endregion Atributos

        #region Constructores

        public Xml_S2240()
        {
            // Allocates the event body only; its own child groups still start null and must be set
            // by the caller.
            EventoExposicaoRisco = new EventoExposicaoRisco();
        }
        #endregion Constructores
    }
}

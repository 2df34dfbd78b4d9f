/*
 * Wraps the S-1295 contingency totalling event in an eSocial root element for XmlSerializer.
 */
using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using System;
using System.Text.Json.Serialization;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1295
{
    [Serializable]
    [XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtTotContingencia/v_S_01_03_00")]
    public class Xml_S1295
    {
        /// <summary>
        /// With no XmlElement attribute, the element takes the property name, evtTotContingencia.
        /// </summary>
        public EvtTotContingencia evtTotContingencia { get; set; }

        public Xml_S1295()
        {
            evtTotContingencia = new EvtTotContingencia();
        }
    }
}

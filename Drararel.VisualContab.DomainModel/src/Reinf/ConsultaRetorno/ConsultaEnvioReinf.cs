/*
 * Builds the XML document that asks for the results of sent batches. It is serialized under a
 * Reinf root, and each string in ProtocoloEnvio becomes one protocoloEnvio item inside a
 * retornoLoteEventos wrapper.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.ConsultaRetorno
{
    [Serializable]
    [XmlRoot(ElementName = "Reinf", Namespace = "http://www.reinf.esocial.gov.br/schemas/retornoLoteEventos/v2_01_02")]
    public class ConsultaEnvioReinf
    {
        [XmlArray(ElementName = "retornoLoteEventos")]
        [XmlArrayItem(ElementName = "protocoloEnvio")]
        public List<string> ProtocoloEnvio { get; set; }

        public ConsultaEnvioReinf()
        {
            ProtocoloEnvio = new List<string>();
        }

        /// <summary>
        /// Shortcut for querying a single protocol: the list starts with exactly that one item.
        /// </summary>
        public ConsultaEnvioReinf(string protocoloEnvio)
        {
            ProtocoloEnvio = new List<string> { protocoloEnvio };
        }
    }
}

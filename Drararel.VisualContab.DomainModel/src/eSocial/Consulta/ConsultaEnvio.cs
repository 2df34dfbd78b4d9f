/*
 * Builds the batch-status query sent to eSocial. XmlSerializer writes an eSocial root holding one
 * consultaLoteEventos element, with one protocoloEnvio child for each string in the list, in list
 * order.
 */
using Drararel.VisualContab.DomainModel.eSocial.Consulta;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.Consulta
{
    [Serializable]
    [XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/lote/eventos/envio/consulta/retornoProcessamento/v1_0_0")]
    public class ConsultaEnvio
    {
        [XmlArray(ElementName = "consultaLoteEventos")]
        [XmlArrayItem(ElementName = "protocoloEnvio")]
        public List<string> ProtocoloEnvio { get; set; }

        public ConsultaEnvio()
        {
            ProtocoloEnvio = new List<string>();
        }
        /// <summary>
        /// Wraps a single protocol number, so serializing yields exactly one protocoloEnvio item.
        /// </summary>
        public ConsultaEnvio(string protocoloEnvio)
        {
            ProtocoloEnvio = new List<string>() { protocoloEnvio };
        }
    }
}

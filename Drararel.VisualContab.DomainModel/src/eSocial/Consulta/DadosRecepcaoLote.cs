/*
 * Reception data for a batch, shared by the send reply and the processing reply. A missing element
 * leaves its property at the type's default value.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.Consulta
{
    public class DadosRecepcaoLote
    {
        [XmlElement("dhRecepcao")]
        public DateTime DataHoraRecepcao { get; set; }
        [XmlElement("versaoAplicativoRecepcao")]
        public string VersaoAplicativo { get; set; }
        [XmlElement("protocoloEnvio")]
        public string ProtocoloEnvio { get; set; }
    }
}

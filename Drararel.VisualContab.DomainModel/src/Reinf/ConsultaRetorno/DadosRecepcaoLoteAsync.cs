/*
 * Holds the reception block of an asynchronous batch reply: when the batch was received, the
 * version of the receiving application and the protocol string.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.ConsultaRetorno
{
    public class DadosRecepcaoLoteAsync
    {
        [XmlElement("dhRecepcao")]
        public DateTime DataHoraRecepcao { get; set; }

        [XmlElement("versaoAplicativoRecepcao")]
        public string VersaoAplicativo { get; set; }

        [XmlElement("protocoloEnvio")]
        public string ProtocoloEnvio { get; set; }
    }
}

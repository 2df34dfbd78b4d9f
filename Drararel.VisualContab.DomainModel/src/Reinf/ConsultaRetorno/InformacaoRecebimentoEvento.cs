/*
 * Receives the infoRecEv element of an event reply: receipt number, reception and processing
 * times, event type, event id and hash. Both dates are non-nullable DateTime, so a missing element
 * leaves them at DateTime.MinValue.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.ConsultaRetorno
{
    public class InformacaoRecebimentoEvento
    {
        [XmlElement(ElementName = "nrRecArqBase")]
        public string NumeroRecibo { get; set; }

        [XmlElement(ElementName = "dhRecepcao")]
        public DateTime DataHoraRecepcao { get; set; }

        [XmlElement(ElementName = "dhProcess")]
        public DateTime DataHoraProcessamento { get; set; }

        [XmlElement(ElementName = "tpEv")]
        public string TipoEvento { get; set; }

        [XmlElement(ElementName = "idEv")]
        public string IdentificacaoEvento { get; set; }

        [XmlElement(ElementName = "hash")]
        public string Hash { get; set; }
    }
}

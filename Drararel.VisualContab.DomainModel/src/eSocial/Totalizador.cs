/*
 * Wraps one returned totalizer: tipo and evento attributes followed by up to six event elements in
 * a fixed order. The parameterless constructor, which XmlSerializer also calls when reading, fills
 * every event. The string constructor sets only Tipo and leaves all six events null.
 */
using Drararel.VisualContab.DomainModel.eSocial.S5001;
using Drararel.VisualContab.DomainModel.eSocial.S5002;
using Drararel.VisualContab.DomainModel.eSocial.S5003;
using Drararel.VisualContab.DomainModel.eSocial.S5013;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    public class Totalizador
    {
        [XmlAttribute("tipo")]
        public string Tipo { get; set; }

        [XmlAttribute("evento")]
        public string Evento { get; set; }

        [XmlElement(ElementName = "evtBasesTrab", Order = 0)]
        public EventoBasesTrabalhista EventoBasesTrabalhista { get; set; }

        [XmlElement(ElementName = "evtIrrfBenef", Order = 1)]
        public EventotIrrfBeneficiario EventoIrrfBeneficiario { get; set; }

        [XmlElement(ElementName = "evtIrrf", Order = 2)]
        public EventoIrrf EventoIrrf { get; set; }

        [XmlElement(ElementName = "evtCS", Order = 3)]
        public EventoContribuicaoSocial EventoCS { get; set; }

        [XmlElement(ElementName = "evtBasesFGTS", Order = 4)]
        public BasesFgts EventoBasesFgts { get; set; }

        [XmlElement(ElementName = "evtFGTS", Order = 5)]
        public EventoFGTS EventoFGTS { get; set; }

        /// <summary>
        /// With all six objects present, serializing this instance writes every event element, even
        /// ones never filled.
        /// </summary>
        public Totalizador()
        {
            EventoBasesTrabalhista = new EventoBasesTrabalhista();
            EventoIrrfBeneficiario = new EventotIrrfBeneficiario();
            this.EventoIrrf = new EventoIrrf();
            EventoCS = new EventoContribuicaoSocial();
            EventoBasesFgts = new BasesFgts();
            EventoFGTS = new EventoFGTS();
        }

        /// <summary>
        /// Null events are not written, so only events assigned later appear in the output.
        /// </summary>
        public Totalizador(string tipo)
        {
            this.Tipo = tipo;
        }
    }
}

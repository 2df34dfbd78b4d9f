/*
 * Maps a contributor-information event for XmlSerializer: an id attribute, then ideEvento,
 * ideContri and infoContri in that order. The constructor pre-creates only the contributor
 * identification, so ideEvento and infoContri stay null, and are left out of the XML, until a
 * caller sets them.
 */
using System;
using System.Xml.Serialization;
using Drararel.VisualContab.DomainModel.eSocial;

namespace Drararel.VisualContab.DomainModel.Reinf.R1000
{
    [Serializable]
    public class EventoInformacaoContribuinte
    {
        public EventoInformacaoContribuinte()
        {
            IdentificacaoContribuinte = new Drararel.VisualContab.DomainModel.eSocial.IdentificacaoEmpregador();
        }

        [XmlAttribute(AttributeName = "id")]
        public string Id { get; set; }
        [XmlElement(ElementName = "ideEvento", Order = 1)]
        public IdentificacaoEvento IdentificacaoEvento { get; set; }
        [XmlElement(ElementName = "ideContri", Order = 2)]
        public Drararel.VisualContab.DomainModel.eSocial.IdentificacaoEmpregador IdentificacaoContribuinte { get; set; }
        [XmlElement(ElementName = "infoContri", Order = 3)]
        public InformacaoContribuinte InformacaoContribuinte { get; set; }
    }
}

/*
 * The evtInfoEmpregador element: the Id attribute, then ideEvento, ideEmpregador and
 * infoEmpregador in that order. The constructor prepares both identification blocks, passing 1 to
 * IdentificacaoEvento, but leaves InformacaoEmpregador null. A caller must assign it before
 * serializing, or the infoEmpregador element is omitted.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1000
{
    [Serializable]
    public class EventoInformacaoEmpregador
    {
        [XmlAttribute(AttributeName = "Id")]
        public string Id { get; set; }
        [XmlElement(ElementName = "ideEvento", Order = 1)]
        public IdentificacaoEvento IdentificacaoEvento { get; set; }
        [XmlElement(ElementName = "ideEmpregador", Order = 2)]
        public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }
        [XmlElement(ElementName = "infoEmpregador", Order = 3)]
        public InformacaoEmpregador InformacaoEmpregador { get; set; }

        public EventoInformacaoEmpregador()
        {
            IdentificacaoEmpregador = new IdentificacaoEmpregador();
            IdentificacaoEvento = new IdentificacaoEvento(1);
        }
    }
}

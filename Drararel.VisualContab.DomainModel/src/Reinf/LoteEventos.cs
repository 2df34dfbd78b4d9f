/*
 * Batch body: contributor identification in ideContribuinte, followed by the events. Each Evento
 * is written as an evento child inside a single eventos wrapper. The list starts empty, not null.
 */
using Drararel.VisualContab.DomainModel.eSocial;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf
{
    [Serializable]
    public class LoteEventos
    {
        [XmlElement(ElementName = "ideContribuinte")]
        public IdentificacaoEmpregador IdentificacaoContribuinte { get; set; }

        [XmlArray(ElementName = "eventos")]
        [XmlArrayItem(ElementName = "evento")]
        public List<Evento> Eventos { get; set; }

        public LoteEventos()
        {
            Eventos = new List<Evento>();
        }
    }
}

/*
 * Root Reinf element of an asynchronous batch, in its schema namespace. The constructor creates
 * the envioLoteEventos child so callers can fill it directly.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf
{
    [Serializable]
    [XmlRoot(ElementName = "Reinf", Namespace = "http://www.reinf.esocial.gov.br/schemas/envioLoteEventosAssincrono/v1_00_00")]
    public class Lote
    {
        [XmlElement(ElementName = "envioLoteEventos")]
        public LoteEventos LoteEventos { get; set; }

        public Lote()
        {
            this.LoteEventos = new LoteEventos();
        }
    }
}

/*
 * Root of a batch document, serialized as an eSocial element in the namespace set on XmlRoot.
 */
using System;
using System.Xml.Serialization;
using Drararel.VisualContab.DomainModel.eSocial.ValuesObjects;

namespace Drararel.VisualContab.DomainModel.eSocial;

[Serializable]
[XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/lote/eventos/envio/v1_1_1")]
public class Lote 
{
    public Lote()
    {
        // Created up front, so envioLoteEventos is written unless it is reset to null.
        this.EnvioLoteEventos = new EnvioLoteEventos();
    }

    [XmlElement(ElementName = "envioLoteEventos")]
    public EnvioLoteEventos EnvioLoteEventos { get; set; }
}

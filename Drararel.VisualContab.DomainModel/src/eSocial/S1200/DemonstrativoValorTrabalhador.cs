/*
 * One payment statement of a worker, written as ideDmDev, codCateg, infoPerApur, infoPerAnt and
 * infoComplCont, in that order.
 */
using System;
using System.Xml.Serialization;
using static Drararel.Framework.Core.Enumerador.Enumeradores;

namespace Drararel.VisualContab.DomainModel.eSocial.S1200;
[Serializable]
public class DemonstrativoValorTrabalhador
{
    [XmlElement(ElementName = "ideDmDev", Order = 1)]
    public string IdentificadorDemonstrativoValor { get; set; }

    /// <summary>
    /// This is an int, so an unset category is written as 0.
    /// </summary>
    [XmlElement(ElementName = "codCateg", Order = 2)]
    public int CodigoCategoria { get; set; }

    /// <summary>
    /// The nested period objects are null unless assigned, and a null one produces no element.
    /// </summary>
    [XmlElement(ElementName = "infoPerApur", Order = 3)]
    public InformacaoPeriodoApuracao InformacaoPeriodoApuracao { get; set; }

    [XmlElement(ElementName = "infoPerAnt", Order = 4)]
    public InformacaoPeriodoAnterior InformacaoPeriodoAnterior { get; set; }

    [XmlElement(ElementName = "infoComplCont", Order = 5)]
    public InformacaoComplementarContratual InformacaoComplementarContratutal { get; set; }
}

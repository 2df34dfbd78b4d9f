/*
 * Element written as consigFGTS with two strings, insConsig then nrContr, and a null value leaves
 * its element out.
 */
using System;
using System.Xml.Serialization;
using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensoes;

namespace Drararel.VisualContab.DomainModel.eSocial.S2299
{
    [Serializable]
    public class CreditoConsignadoFGTS
    {
        [XmlElement(ElementName = "insConsig", Order = 1)]
        public string MatriculaInstituicao { get; set; }

        [XmlElement(ElementName = "nrContr", Order = 2)]
        public string NumeroContrato { get; set; }
    }
}

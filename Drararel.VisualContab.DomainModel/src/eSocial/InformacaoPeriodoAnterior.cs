/*
 * Holds the ideADC entries of a prior period, each list item written as its own ideADC element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]
    public class InformacaoPeriodoAnterior
    {
        [XmlElement(ElementName = "ideADC", Order = 1)]
        public List<IdeADC> IdeADC = new List<IdeADC>();

        public InformacaoPeriodoAnterior()
        {
            // Reassigns the list the field initializer already created, so the field starts empty
            // either way.
            IdeADC = new List<IdeADC>();
        }
    }
}

/*
 * Holds the prior-period ideADC entries for a termination, writing one ideADC element per
 * IdeADCDesligamento in the list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]
    public class InformacaoPeriodoAnteriorDesligamento
    {
        /// <summary>
        /// This is a public field rather than a property, and XmlSerializer serializes it all the
        /// same.
        /// </summary>
        [XmlElement(ElementName = "ideADC", Order = 1)]
        public List<IdeADCDesligamento> IdeADC = new List<IdeADCDesligamento>();

        public InformacaoPeriodoAnteriorDesligamento()
        {
            IdeADC = new List<IdeADCDesligamento>();
        }
    }
}

/*
 * Carries the end date of a worker's leave, written as dtTermAfast.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]
    public class FimAfastamento
    {
        /// <summary>
        /// Data do término do afastamento do trabalhador ( 1 ocorrência )
        /// </summary>
        [XmlIgnore]
        public DateTime DataTerminoAfastamento { get; set; }

        [XmlElement(ElementName = "dtTermAfast", Order = 1)]
        public string DataTerminoAfastamentoStr
        {
            get {
                // The date is not nullable, so an unset value still serializes, as 0001-01-01. The
                // time is not printed, so 2020-05-10 08:00 gives 2020-05-10.
                return DataTerminoAfastamento.ToString("yyyy-MM-dd");
            }
            // The setter is empty, so reading XML never fills DataTerminoAfastamento.
            set { }
        }

    }
}

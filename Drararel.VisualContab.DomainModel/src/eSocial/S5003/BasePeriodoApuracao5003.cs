/*
 * Maps one FGTS base entry of the S5003 totalizer to XML, writing tpValor, indIncid, remFGTS and
 * dpsFGTS in that order.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S5003
{
    public class BasePeriodoApuracao5003 
    {
        [XmlElement(ElementName = "tpValor", Order = 1)]
        public int Tipo { get; set; }

        [XmlElement(ElementName = "indIncid", Order = 2)]
        public int indIncid { get; set; }

        [XmlElement(ElementName = "remFGTS", Order = 3)]
        public double remFGTS { get; set; }

        /// <summary>
        /// Valor carries dpsFGTS, not remFGTS.
        /// </summary>
        [XmlElement(ElementName = "dpsFGTS", Order = 4)]
        public double Valor { get; set; }

    }

}

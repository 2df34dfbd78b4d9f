/*
 * One evento entry of a processing reply: its Id attribute, the nested retornoEvento results and
 * the totalizadores list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.Consulta
{
    public class RetornoEvento
    {
        [XmlAttribute("Id")]
        public string Id { get; set; }
        /// <summary>
        /// The wrapper and its items share the name retornoEvento, so the XML nests retornoEvento
        /// inside retornoEvento. Each inner element becomes a RetornoEvento2.
        /// </summary>
        [XmlArray("retornoEvento")]
        [XmlArrayItem("retornoEvento")]
        public List<RetornoEvento2> RetornoEvento2 { get; set; }
        [XmlArray("totalizadores")]
        [XmlArrayItem("tot")]
        public List<Totalizador> Totalizador { get; set; }

        public RetornoEvento()
        {
            RetornoEvento2 = new List<RetornoEvento2>();
            Totalizador = new List<Totalizador>();
        }
    }
}

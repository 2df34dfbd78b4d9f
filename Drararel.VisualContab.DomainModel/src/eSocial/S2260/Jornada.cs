/*
 * Work-schedule element: a contract schedule code and then a schedule description, and a null
 * string leaves its element out.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2260
{
    [Serializable]
    public class Jornada
    {
        [XmlElement(ElementName = "codHorContrat", Order = 1)]
        public string CodigoHorarioContratual { get; set; }

        [XmlElement(ElementName = "dscJornada", Order = 2)]
        public string DescricaoJornada { get; set; }
    }
}

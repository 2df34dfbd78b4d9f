/*
 * Contact block written in the fixed order nmCtt, cpfCtt, foneFixo, foneCel, email, as set by the
 * Order values. A null property produces no element.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S1000
{
    [Serializable]
    public class Contato
    {
        [XmlElement(ElementName = "nmCtt", Order = 1)]
        public string Nome { get; set; }
        [XmlElement(ElementName = "cpfCtt", Order = 2)]
        public string Cpf { get; set; }
        [XmlElement(ElementName = "foneFixo", Order = 3)]
        public string FoneFixo { get; set; }
        [XmlElement(ElementName = "foneCel", Order = 4)]
        public string FoneCel { get; set; }
        [XmlElement(ElementName = "email", Order = 5)]
        public string Email { get; set; }
    }
}

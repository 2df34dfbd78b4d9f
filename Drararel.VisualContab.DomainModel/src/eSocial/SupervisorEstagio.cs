/*
 * Maps an internship supervisor's CPF and name to the cpfSupervisor and nmSuperv elements, written
 * in that order.
 */
namespace Drararel.VisualContab.DomainModel.eSocial
{
    using System;
    using System.Xml.Serialization;
    
    [Serializable]
    public class SupervisorEstagio
    {
        [XmlElement(Order=1, ElementName="cpfSupervisor")]
        public string CpfSupervisor { get; set; }
        [XmlElement(Order=2, ElementName="nmSuperv")]
        public string NmSuperv { get; set; }
    }
}

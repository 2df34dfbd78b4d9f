/*
 * Supplementary block infoComplementares with seven optional children, each omitted when null. No
 * member sets Order, so XmlSerializer writes them in declaration order. Adding Order to one member
 * would require it on every element member of the type.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S2300
{
    [Serializable]
    public class InformacaoComplementarSemVinculo
    {
        [XmlElement(ElementName = "cargoFuncao")]
        public CargoFuncao CargoFuncao { get; set; }

        [XmlElement(ElementName = "remuneracao")]
        public Remuneracao Remuneracao { get; set; }

        [XmlElement(ElementName = "FGTS")]
        public FGTS Fgts { get; set; }

        [XmlElement(ElementName = "infoDirigenteSindical")]
        public InformacaoDirigenteSindical InfoDirigenteSindical { get; set; }

        [XmlElement(ElementName = "infoTrabCedido")]
        public InformacaoTrabalhadorCedido InfoTrabCedido { get; set; }

        [XmlElement(ElementName = "infoEstagiario")]
        public InformacaoEstagiario InfoEstagiario { get; set; }

        [XmlElement(ElementName = "localTrabGeral")]
        public LocalTrabalhoGeral LocalTrabalhoGeral { get; set; }
    }
}

/*
 * Identifies a worker in the bases XML by cpfTrab, plus an optional procJudTrab element that is
 * omitted while ProcJudTrab is null.
 */
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    public class IdentificacaoTrabalhadorBases
    {
        [XmlElement(ElementName = "cpfTrab", Order = 0)]
        public string CpfTrabalhador { get; set; }

        [XmlElement(ElementName = "procJudTrab", Order = 1)]
        public ProcJudTrabBases ProcJudTrab { get; set; }
    }
}

/*
 * CPF change block: the previous CPF, the change date and a note. DataAlteracaoCpfStr writes the
 * nullable date as yyyy-MM-dd, and a null date leaves dtAltCPF out.
 */
using System;
using System.Xml.Serialization;
using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensoes;

namespace Drararel.VisualContab.DomainModel.eSocial.S2300
{
    [Serializable]
    public class MudancaCPFTrabalhadorSemVinculo
    {
        [XmlElement(ElementName = "cpfAnt", Order = 1)]
        public string CpfAnterior { get; set; }

        [XmlIgnore]
        public DateTime? DataAlteracaoCpf { get; set; }

        [XmlElement(ElementName = "dtAltCPF", Order = 2)]
        public string DataAlteracaoCpfStr { get => DataAlteracaoCpf?.ToString("yyyy-MM-dd"); set { } }

        [XmlElement(ElementName = "observacao", Order = 3)]
        public string Observacao { get; set; }
    }
}

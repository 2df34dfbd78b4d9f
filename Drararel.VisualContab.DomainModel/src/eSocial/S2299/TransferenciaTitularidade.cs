/*
 * Substitute holder under transfTit: a CPF string and a birth date. The date is held as a DateTime
 * and written through DataNascimentoStr as yyyy-MM-dd, and an unset date goes out as 0001-01-01.
 */
using System.Xml.Serialization;
using System;
using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensoes;

namespace Drararel.VisualContab.DomainModel.eSocial.S2299
{
    [Serializable]
    public class TransferenciaTitularidade
    {
        [XmlElement(ElementName = "cpfSubstituto", Order = 1)]
        public string CpfSubstituto { get; set; }

        [XmlIgnore]
        public DateTime DataNascimento { get; set; }

        [XmlElement(ElementName = "dtNascto", Order = 2)]
        public string DataNascimentoStr { get => DataNascimento.ToString("yyyy-MM-dd"); set { } }
    }
}

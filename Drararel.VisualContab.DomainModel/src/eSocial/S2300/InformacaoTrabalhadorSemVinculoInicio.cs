/*
 * Body of infoTSVInicio: registration flag, matricula, category code, start date and nature of
 * activity, followed by four optional blocks. The constructor creates only infoComplementares, so
 * that element is written unless it is set to null. mudancaCPF, afastamento and termino appear
 * only once assigned.
 */
using System;
using System.Xml.Serialization;
using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensoes;

namespace Drararel.VisualContab.DomainModel.eSocial.S2300
{
    [Serializable]
    public class InformacaoTrabalhadorSemVinculoInicio
    {
        [XmlElement(ElementName = "cadIni", Order = 1)]
        public string CadastroInicial { get; set; }

        [XmlElement(ElementName = "matricula", Order = 2)]
        public string Matricula { get; set; }

        /// <summary>
        /// This is an int, so 0 is written when it is unset.
        /// </summary>
        [XmlElement(ElementName = "codCateg", Order = 3)]
        public int CodigoCategoria { get; set; }

        [XmlIgnore]
        public DateTime DataInicio { get; set; }

        /// <summary>
        /// The empty setter only makes the property read/write for XmlSerializer, so an unset
        /// DataInicio goes out as 0001-01-01 and any value read back is dropped.
        /// </summary>
        [XmlElement(ElementName = "dtInicio", Order = 4)]
        public string DataInicioStr { get => DataInicio.ToString("yyyy-MM-dd"); set { } }

        [XmlElement(ElementName = "natAtividade", Order = 5)]
        public string NaturezaAtividade { get; set; }

        [XmlElement(ElementName = "infoComplementares", Order = 6)]
        public InformacaoComplementarSemVinculo InformacaoComplementarSemVinculo { get; set; }

        [XmlElement(ElementName = "mudancaCPF", Order = 7)]
        public MudancaCPFTrabalhadorSemVinculo MudancaCPF { get; set; }

        [XmlElement(ElementName = "afastamento", Order = 8)]
        public Afastamento Afastamento { get; set; }

        [XmlElement(ElementName = "termino", Order = 9)]
        public Termino Termino { get; set; }

        public InformacaoTrabalhadorSemVinculoInicio()
        {
            InformacaoComplementarSemVinculo = new InformacaoComplementarSemVinculo();
        }
    }
}

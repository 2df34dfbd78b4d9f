/*
 * Holds one XML-serializable set of contribution and FGTS calculation bases, keyed by inscription
 * and lotação code, whose elements are written in the sequence given by each Order value. The
 * inscription type lives in an enum that the serializer skips, and an integer mirror property
 * writes it as tpInsc.
 */
using System;
using System.Xml.Serialization;
using Drararel.Framework.Core.Enumerador;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]
    public class RemuneracaoAvulsoNaoPortuario
    {
        [XmlIgnore]
        public Enumeradores.TipoInscricaoESocial TipoInscricao { get; set; }
        [XmlElement(ElementName = "tpInsc", Order = 0)]
        public int TipoInscricaoInteiro 
        {
            get { return (int)TipoInscricao; }
            // XmlSerializer writes only public read/write properties, so this empty setter lets
            // tpInsc be emitted. Any tpInsc value read back from XML is discarded.
            set { }
        }

        /// <summary>
        /// Preenche caso o procimento esteja em local diferente do estabecimento, ex: demolição, construção.
        /// </summary>
        [XmlElement(ElementName = "nrInsc", Order = 1)]
        public string NumeroInscricao { get; set; }

        [XmlElement(ElementName = "codLotacao", Order = 2)]
        public string CodigoLotacao { get; set; }

        /// <summary>
        /// These amounts are non-nullable doubles, so every one of these elements is always
        /// written, with 0 when unset.
        /// </summary>
        [XmlElement(ElementName = "vrBcCp00", Order = 3)]
        public double ValorBaseCalculoContribuicaoPrevidenciariaRemuneracao { get; set; }

        [XmlElement(ElementName = "vrBcCp15", Order = 4)]
        public double ValorBaseCalculoContribuicaoAdicional15 { get; set; }

        [XmlElement(ElementName = "vrBcCp20", Order = 5)]
        public double ValorBaseCalculoContribuicaoAdicional20 { get; set; }

        [XmlElement(ElementName = "vrBcCp25", Order = 6)]
        public double ValorBaseCalculoContribuicaoAdicional25 { get; set; }

        [XmlElement(ElementName = "vrBcCp13", Order = 7)]
        public double ValorBaseCalculoContribuicaoPrevidenciaria13 { get; set; }

        [XmlElement(ElementName = "vrBcFgts", Order = 8)]
        public double ValorBaseCalculoFgts { get; set; }

        [XmlElement(ElementName = "vrDescCP", Order = 9)]
        public double ValorDescontoContribuicao { get; set; }

    }
}

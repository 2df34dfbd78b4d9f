/*
 * Describes the infoCadastro element of the contributor registration event. Four indicators are
 * stored as nullable ints marked XmlIgnore and exposed to the serializer through string shadow
 * properties. Each shadow property returns null when no value is set, so the element is left out
 * instead of being written as empty or as zero. The constructor creates Contato and SoftwareHouse
 * up front, so both are written unless they are replaced with null.
 */
using Drararel.VisualContab.DomainModel.eSocial.S1000;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.Reinf.R1000
{
    [Serializable]
    public class InformacaoCadastro
    {
        /// <summary>
        /// Once any member sets Order, XmlSerializer requires every serialized member to set it, so
        /// each new element added here needs an Order too.
        /// </summary>
        [XmlElement(ElementName = "classTrib", Order = 1)]
        public string ClassificacaoTributaria { get; set; }

        [XmlIgnore]
        public int? IndicativoEscrituracao { get; set; }

        [XmlElement(ElementName = "indEscrituracao", Order = 2)]
        public string IndicativoEscrituracaoStr
        {
            // With a value of 1 this returns "1"; with no value it returns null, and the
            // indEscrituracao element is not written.
            get
            {
                if (!this.IndicativoEscrituracao.HasValue)
                {
                    return null;
                }

                return this.IndicativoEscrituracao.ToString();
            }
            // XmlSerializer includes only properties with a public setter, so this empty setter
            // exists to get the element written. Reading XML discards the text and leaves
            // IndicativoEscrituracao unset.
            set { }
        }

        [XmlIgnore]
        public int? IndicativoDesoneracao { get; set; }

        [XmlElement(ElementName = "indDesoneracao", Order = 3)]
        [DefaultValue((string)null)]
        public string IndicativoDesoneracaoStr
        {
            get
            {
                if (!this.IndicativoDesoneracao.HasValue)
                {
                    return null;
                }

                return this.IndicativoDesoneracao.ToString();
            }
            // Same write-only pattern as indEscrituracao: deserializing drops the incoming value.
            set { }
        }

        [XmlIgnore]
        public int? IndicativoAcordoIsencaoMulta { get; set; }

        [XmlElement(ElementName = "indAcordoIsenMulta", Order = 4)]
        [DefaultValue((string)null)]
        public string IndicativoAcordoIsencaoMultaStr
        {
            get
            {
                if (!this.IndicativoAcordoIsencaoMulta.HasValue)
                {
                    return null;
                }

                return this.IndicativoAcordoIsencaoMulta.ToString();
            }
            set { }
        }

        [XmlIgnore]
        public int? IndicativoSituacaoPJ { get; set; }

        [XmlElement(ElementName = "indSitPJ", Order = 5)]
        [DefaultValue((string)null)]
        public string IndicativoSituacaoPJStr
        {
            get
            {
                if (!this.IndicativoSituacaoPJ.HasValue)
                {
                    return null;
                }

                return this.IndicativoSituacaoPJ.ToString();
            }
            set { }
        }

        [XmlElement(ElementName = "contato", Order = 6)]
        public Contato Contato { get; set; }

        [XmlElement(ElementName = "softHouse", Order = 7)]
        public SoftwareHouse SoftwareHouse { get; set; }

        /// <summary>
        /// Not created by the constructor, so infoEFR is omitted unless a caller sets it.
        /// </summary>
        [XmlElement(ElementName = "infoEFR", Order = 8)]
        public InformacaoEnteFederativoResponsavel InformacaoEnteFederativoResponsavel { get; set; }

        /// <summary>
        /// Only Contato and SoftwareHouse are created here; ClassificacaoTributaria and the
        /// indicators start null.
        /// </summary>
        public InformacaoCadastro()
        {
            this.Contato = new Contato();
            this.SoftwareHouse = new SoftwareHouse();
        }
    }
}

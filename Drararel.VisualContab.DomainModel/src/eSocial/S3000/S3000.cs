/*
 * Models the eSocial exclusion event (S-3000) for XmlSerializer: Xml_S3000 is the eSocial root and
 * holds EventoExclusao, which carries event and employer identification plus InformacaoExclusao.
 * InformacaoExclusao names the event type and receipt to exclude, and can also hold a worker or a
 * payroll period. The payroll period keeps typed values that string properties format for the XML.
 */
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S3000
{
    [Serializable]
    [XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtExclusao/v_S_01_03_00")]
    public class Xml_S3000
    {
        [XmlAttribute(AttributeName = "AtributoNamespace")]
        public string AtributoNamespace
        {
            get
            {
                return "http://www.esocial.gov.br/schema/evt/evtAdmissao/v_S_01_03_00";
            }

        }

        [XmlElement(ElementName = "evtExclusao")]
        public EventoExclusao EventoExclusao { get; set; }

        public Xml_S3000()
        {
            // Creating the root also creates the event, so callers can fill it in directly.
            this.EventoExclusao = new EventoExclusao();
        }
    }

    [Serializable]
    public class EventoExclusao
    {
        [XmlAttribute]
        public string Id { get; set; }

        [XmlElement(ElementName = "ideEvento", Order = 1)]
        public IdentificacaoEvento IdentificacaoEvento { get; set; }

        [XmlElement(ElementName = "ideEmpregador", Order = 2)]
        public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

        [XmlElement(ElementName = "infoExclusao", Order = 3)]
        public InformacaoExclusao InformacaoExclusao { get; set; }

        public EventoExclusao()
        {
            // Only infoExclusao is created here; ideEvento and ideEmpregador stay null until set.
            this.InformacaoExclusao = new InformacaoExclusao();
        }
    }

    [Serializable]
    public class InformacaoExclusao
    {
        [XmlElement(ElementName = "tpEvento", Order = 1)]
        public string TipoEvento { get; set; }

        [XmlElement(ElementName = "nrRecEvt", Order = 2)]
        public string NumeroReciboEvento { get; set; }

        [XmlElement(ElementName = "ideTrabalhador", Order = 3)]
        public IdentificacaoTrabalhador IdentificacaoTrabalhador { get; set; }


        [XmlElement(ElementName = "ideFolhaPagto", Order = 4)]
        public IdentificacaoFolhaPagto IdentificacaoFolhaPagto { get; set; }
    }
    [Serializable]
    public class IdentificacaoFolhaPagto {

        [XmlIgnore]
        public Nullable<int> IndicativoApuracao { get; set; }

        [XmlElement(ElementName = "indApuracao", Order =  1)]
        [System.ComponentModel.DefaultValue(null)]
        public string IndicativoApuracaoStr
        {
            get
            {
                // A null indicator returns null, which with DefaultValue(null) leaves indApuracao
                // out of the output.
                if (!this.IndicativoApuracao.HasValue) return null;
                switch (this.IndicativoApuracao.Value)
                {
                    default:
                        // The "0" format writes only the integer digits, e.g. 1 becomes "1".
                        return this.IndicativoApuracao.Value.ToString("0");
                }
            }
            // The empty setter lets XmlSerializer include the property; a value read back from XML
            // is discarded.
            set { }
        }

        [XmlIgnore]
        public DateTime PeriodoApuracao { get; set; }

        [XmlElement(ElementName = "perApur", Order = 2)]
        public string PeriodoApuracaoStr
        {
            get
            {
                // The period layout follows the indicator: 1 or no indicator gives year and month,
                // e.g. March 2024 as "2024-03"; any other value, such as 2, gives only "2024".
                switch (this.IndicativoApuracao) {
                    case 1:
                    case null:
                        return this.PeriodoApuracao.ToString("yyyy-MM");
                    default:
                        return this.PeriodoApuracao.ToString("yyyy");
                }
            }
            set { }
        }

    }
}

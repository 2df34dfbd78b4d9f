/*
 * Maps the eSocial evtFGTS totalizer document to classes for XmlSerializer. The nesting follows
 * the XML: the root holds evtFGTS, which holds ideEvento, ideEmpregador and infoFGTS; infoFGTS
 * holds a list of ideEstab, each with one ideLotacao whose infoBaseFGTS carries the list of
 * basePerApur values. Constructors create only the root's event and that event's ideEvento, so
 * other branches stay null until assigned or read.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial.S5013
{
    using S5001;

    /// <summary>
    /// The namespace must match the incoming evtFGTS document exactly for Deserialize to accept the
    /// root.
    /// </summary>
    [Serializable]
    [XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtFGTS/v_S_01_03_00")]
    public class Xml_S5013
    {
        [XmlElement(ElementName = "evtFGTS")]
        public EventoFGTS EventoFGTS { get; set; }

        public Xml_S5013()
        {
            this.EventoFGTS = new EventoFGTS();
        }
    }

    public class EventoFGTS 
    {
        [XmlAttribute]
        public string Id { get; set; }

        [XmlElement(ElementName = "ideEvento", Order = 0)]
        public S5001.IdentificacaoEventoRetorno IdentificacaoEvento { get; set; }

        [XmlElement(ElementName = "ideEmpregador", Order = 1)]
        public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }

        [XmlElement(ElementName = "infoFGTS", Order = 2)]
        public InformacaoFgts InformacaoFgts { get; set; }

        /// <summary>
        /// Only ideEvento is created here; ideEmpregador and infoFGTS stay null, and a null member
        /// is left out when writing.
        /// </summary>
        public EventoFGTS()
        {
            this.IdentificacaoEvento = new S5001.IdentificacaoEventoRetorno();
        }
    }

    public class InformacaoFgts 
    {
        /// <summary>
        /// Orders start at 1 while the parent starts at 0; only the relative order counts to
        /// XmlSerializer.
        /// </summary>
        [XmlElement(ElementName = "nrRecArqBase", Order = 1)]
        public string NumeroReciboArquivoBase { get; set; }

        /// <summary>
        /// A non-nullable int, so an unset value is written as 0 and a non-numeric indExistInfo
        /// fails to read.
        /// </summary>
        [XmlElement(ElementName = "indExistInfo", Order = 2)]
        public int IndicativoExistenciaFGTS { get; set; }

        /// <summary>
        /// Repeated ideEstab siblings with no wrapper; each occurrence read is appended to the
        /// list.
        /// </summary>
        [XmlElement(ElementName = "ideEstab", Order = 3)]
        public List<IdentificacaoEstabelecimento5013> IdentificacaoEstabelecimento { get; set; }
    }

    public class IdentificacaoEstabelecimento5013 
    {
        /// <summary>
        /// A plain int, so tpInsc is read and written as its number with no enum mapping.
        /// </summary>
        [XmlElement(ElementName = "tpInsc", Order = 0)]
        public int TipoInscricao { get; set; }

        [XmlElement(ElementName = "nrInsc", Order = 1)]
        public string NumeroInscricao { get; set; }

        [XmlElement(ElementName = "ideLotacao", Order = 2)]
        public IdentificacaoLotacaoS5013 IdentificacaoLotacao { get; set; }
    }

    public class IdentificacaoLotacaoS5013
    {
        [XmlElement(ElementName = "codLotacao", Order = 0)]
        public string CodigoLotacao { get; set; }
        [XmlElement(ElementName = "tpLotacao", Order = 1)]
        public string TipoLotacao { get; set; }
        [XmlElement(ElementName = "infoBaseFGTS", Order = 2)]
        public InformacaoBaseFGTS InformacaoBaseFGTS { get; set; }
    }

    public class InformacaoBaseFGTS
    {
        /// <summary>
        /// Repeated basePerApur elements with no wrapper. The list stays null when none are present
        /// on read.
        /// </summary>
        [XmlElement(ElementName = "basePerApur")]
        public List<BasePeriodoApuracao> BasePerApur { get; set; }
    }

    public class BasePeriodoApuracao
    {
        [XmlElement(ElementName = "tpValor")]
        public string TpValor { get; set; }

        /// <summary>
        /// Mapped as a double, so an integer code such as 1 reads and writes without trouble, but
        /// it is written as a number, e.g. 1.
        /// </summary>
        [XmlElement(ElementName = "indIncid")]
        public double indIncid { get; set; }

        /// <summary>
        /// Doubles are written in invariant culture, so the value uses a decimal point whatever the
        /// machine locale.
        /// </summary>
        [XmlElement(ElementName = "baseFGTS")]
        public double baseFGTS { get; set; }
        [XmlElement(ElementName = "vrFGTS")]
        public double Valor { get; set; }

    }
}

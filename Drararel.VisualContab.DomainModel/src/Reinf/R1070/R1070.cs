/*
 * Builds the object tree that XmlSerializer turns into a Reinf process-table event. Xml_R1070 is
 * the root and holds EventoTabelaProcesso, whose infoProcesso carries inclusao, alteracao or
 * exclusao; the InformacaoProcesso constructor chooses which one is created. Dates and nullable
 * codes are kept in [XmlIgnore] properties and written through string twins. The twins' getters do
 * the formatting, and their empty setters only let the serializer treat them as read/write. Any
 * value read back into a twin is dropped, so the model serves for writing XML, not for loading it.
 */
using System;
using System.Xml.Serialization;
using Drararel.Framework.Core.Enumerador;
using Drararel.VisualContab.DomainModel.eSocial;
using static Drararel.Framework.Core.Enumerador.Enumeradores;

namespace Drararel.VisualContab.DomainModel.Reinf.R1070
{
    [Serializable]
    public class EventoTabelaProcesso
    {
        /// <summary>
        /// Pre-creates the employer identification and an IdentificacaoEvento built with 2;
        /// InformacaoProcesso stays null, and is omitted from the XML, until a caller sets it.
        /// </summary>
        public EventoTabelaProcesso()
        {
            IdentificacaoEmpregador = new Drararel.VisualContab.DomainModel.eSocial.IdentificacaoEmpregador();
            IdentificacaoEvento = new IdentificacaoEvento(2);
        }

        /// <summary>
        /// Lowercase "id" attribute. XML names are case-sensitive, so this matches the lowercase
        /// "id" used elsewhere.
        /// </summary>
        [XmlAttribute(AttributeName = "id")]
        public string Id { get; set; }
        [XmlElement(ElementName = "ideEvento", Order = 1)]
        public IdentificacaoEvento IdentificacaoEvento { get; set; }
        [XmlElement(ElementName = "ideContrib", Order = 2)]
        public Drararel.VisualContab.DomainModel.eSocial.IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }
        [XmlElement(ElementName = "infoProcesso", Order = 3)]
        public InformacaoProcesso InformacaoProcesso { get; set; }
    }
    /// <summary>
    /// Elements inside ideProcesso. Each code and date is held in a typed property and emitted
    /// through a string twin, and a twin that returns null is left out of the XML.
    /// </summary>
    [Serializable]
    public class IdentificacaoProcesso
    {
        [XmlIgnore]
        public int? TipoProcesso { get; set; }
        [XmlElement(ElementName = "tpProc", Order = 1)]
        public string TipoProcessoStr
        {
            get
            {
                // A null TipoProcesso yields null, so tpProc is omitted; otherwise the number is
                // written as text, for example 1 becomes "1".
                if (TipoProcesso is null)
                    return null;
                else
                    return TipoProcesso.ToString();
            }
            set { }
        }
        [XmlElement(ElementName = "nrProc", Order = 2)]
        public string NumeroProcesso { get; set; }
        [XmlIgnore]
        public DateTime InicioValidade { get; set; }
        [XmlElement(ElementName = "iniValid", Order = 3)]
        public string InicioValidadeStr { get { return InicioValidade.ToString("yyyy-MM"); } set { } }
        [XmlIgnore]
        public DateTime FimValidade { get; set; }
        /// <summary>
        /// Same year-month format as iniValid, and left out when unset.
        /// </summary>
        [XmlElement(ElementName = "fimValid", Order = 4)]
        public string FimValidadeStr { get { return FimValidade == DateTime.MinValue ? null : FimValidade.ToString("yyyy-MM"); } set { } }
        [XmlIgnore]
        public int? IndicativoAutoria { get; set; }
        [XmlElement(ElementName = "indAutoria", Order = 5)]
        public string IndicativoAutoriaStr
        {
            get
            {
                // Same rule as tpProc: a null IndicativoAutoria omits indAutoria, and any other
                // value is written as its decimal text.
                if (IndicativoAutoria is null)
                    return null;
                else
                    return IndicativoAutoria.ToString();
            }
            set { }
        }
    }
    /// <summary>
    /// Extends the inclusion fields with novaValidade, so an alteration carries ideProcesso,
    /// infoSusp, dadosProcJud and novaValidade.
    /// </summary>
    [Serializable]
    public class IdentificacaoProcessoAlteracao : IdentificacaoProcessoBaseIncAlt
    {
        [XmlElement(ElementName = "novaValidade", Order = 2)]
        public IdentificacaoPeriodo NovaValidade { get; set; }
    }

    [Serializable]
    public class IdentificacaoProcessoBase
    {
        [XmlElement(ElementName = "ideProcesso", Order = 1)]
        public IdentificacaoProcesso IdentificacaoProcesso { get; set; }
    }

    public class IdentificacaoProcessoBaseIncAlt : IdentificacaoProcessoBase
    {
        /// <summary>
        /// Because both children are pre-created, infoSusp and dadosProcJud are written for
        /// inclusion and alteration even when their fields were never filled, unless a caller sets
        /// them to null.
        /// </summary>
        public IdentificacaoProcessoBaseIncAlt()
        {
            InformacaoSuspensao = new InformacaoSuspensao();
            DadosProcessoJudicial = new DadosProcessoJudicial();
        }

        [XmlElement(ElementName = "infoSusp", Order = 1)]
        public InformacaoSuspensao InformacaoSuspensao { get; set; }
        [XmlElement(ElementName = "dadosProcJud", Order = 2)]
        public DadosProcessoJudicial DadosProcessoJudicial { get; set; }
    }
    [Serializable]
    public class DadosProcessoJudicial
    {
        [XmlElement(ElementName = "ufVara", Order = 1)]
        public string UfVara { get; set; }
        /// <summary>
        /// A non-nullable int, so codMunic is written as 0 when it is never set.
        /// </summary>
        [XmlElement(ElementName = "codMunic", Order = 2)]
        public int CodigoMunicipio { get; set; }
        [XmlElement(ElementName = "idVara", Order = 3)]
        public string IdentificacaoVara { get; set; }
    }
    [Serializable]
    public class InformacaoProcesso
    {

        /// <summary>
        /// These three members carry no Order, unlike the members of the other classes. A member
        /// left null is not written, so infoProcesso shows only the choices that were created.
        /// </summary>
        [XmlElement(ElementName = "inclusao")]
        public IdentificacaoProcessoBaseIncAlt Inclusao { get; set; }
        [XmlElement(ElementName = "alteracao")]
        public IdentificacaoProcessoAlteracao Alteracao { get; set; }
        [XmlElement(ElementName = "exclusao")]
        public IdentificacaoProcessoBase Exclusao { get; set; }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to build this type. This one
        /// leaves all three choices null.
        /// </summary>
        public InformacaoProcesso()
        {
        }

        public InformacaoProcesso(TipoInformacao Tipo)
        {
            // Only the branch matching Tipo is created. For TipoInformacao.E, only Exclusao is
            // set, so infoProcesso holds just exclusao. Any other value leaves all three null and
            // infoProcesso empty.
            switch (Tipo)
            {
                case TipoInformacao.A:
                    Alteracao = new IdentificacaoProcessoAlteracao();
                    break;
                case TipoInformacao.E:
                    Exclusao = new IdentificacaoProcessoBase();
                    break;
                case TipoInformacao.I:
                    Inclusao = new IdentificacaoProcessoBaseIncAlt();
                    break;
                default: break;
            }
        }
    }
    [Serializable]
    public class InformacaoSuspensao
    {
        /// <summary>
        /// CodSusp and IndicativoDeposito are plain ints, so codSusp and indDeposito are written as
        /// 0 when unset. A null IndicativoSuspensao leaves indSusp out.
        /// </summary>
        [XmlElement(ElementName = "codSusp", Order = 1)]
        public int CodSusp { get; set; }
        [XmlElement(ElementName = "indSusp", Order = 2)]
        public string IndicativoSuspensao { get; set; }
        [XmlIgnore]
        public DateTime DataDecisao { get; set; }
        /// <summary>
        /// Writes DataDecisao in year-month-day form. The property name does not change the element
        /// name.
        /// </summary>
        [XmlElement(ElementName = "dtDecisao", Order = 3)]
        public string DataExpedicaoStr { get { return DataDecisao.ToString("yyyy-MM-dd"); } set { } }
        [XmlElement(ElementName = "indDeposito", Order = 4)]
        public int IndicativoDeposito { get; set; }
    }

    /// <summary>
    /// Root Reinf, in the evtTabProcesso event schema's namespace.
    /// </summary>
    [Serializable]
    [XmlRoot(ElementName = "Reinf", Namespace = "http://www.reinf.esocial.gov.br/schemas/evtTabProcesso/v2_01_02")]
    public class Xml_R1070
    {
        /// <summary>
        /// Pre-creates the event so callers can fill nested fields right after construction.
        /// </summary>
        public Xml_R1070()
        {
            EventoTabelaProcesso = new EventoTabelaProcesso();
        }

        /// <summary>
        /// Returns the same text as the XmlRoot namespace above. Changing one does not update the
        /// other.
        /// </summary>
        [XmlAttribute(AttributeName = "AtributoNamespace")]
        public string AtributoNamespace { get { return "http://www.reinf.esocial.gov.br/schemas/evtTabProcesso/v2_01_02"; } }
        [XmlElement(ElementName = "evtTabProcesso")]
        public EventoTabelaProcesso EventoTabelaProcesso { get; set; }
    }
}

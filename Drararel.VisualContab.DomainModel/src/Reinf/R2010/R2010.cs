/*
 * Defines the object tree XmlSerializer writes for the evtServTom event: Xml_R2010, then
 * EventoServicoTomado, infoServTom, ideEstabObra and idePrestServ. The constructors pre-create
 * each of these levels, so a new root can be filled by path without null checks. Amounts are
 * stored as doubles under [XmlIgnore] and written through string twins with two decimal places.
 * The twins' empty setters keep XmlSerializer treating them as read/write and discard any value on
 * reading. The prestador node also holds the list of nfs entries and optional process blocks.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Drararel.VisualContab.DomainModel.eSocial;
using System.ComponentModel;

namespace Drararel.VisualContab.DomainModel.Reinf.R2010
{
    [Serializable]
    public class EventoServicoTomado
    {
        /// <summary>
        /// Builds the event identification with 2, the same argument the other Reinf events here
        /// pass, and pre-creates the contributor and service-taken children.
        /// </summary>
        public EventoServicoTomado()
        {
            IdentificacaoEmpregador = new Drararel.VisualContab.DomainModel.eSocial.IdentificacaoEmpregador();
            IdentificacaoEventoRetificavel = new IdentificacaoEventoRetificavel(2);
            InformacaoServicoTomado = new InformacaoServicoTomado();
        }

        [XmlAttribute(AttributeName = "id")]
        public string Id { get; set; }
        [XmlElement(ElementName = "ideEvento", Order = 1)]
        public IdentificacaoEventoRetificavel IdentificacaoEventoRetificavel { get; set; }
        [XmlElement(ElementName = "ideContri", Order = 2)]
        public Drararel.VisualContab.DomainModel.eSocial.IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }
        [XmlElement(ElementName = "infoServTom", Order = 3)]
        public InformacaoServicoTomado InformacaoServicoTomado { get; set; }

    }
    [Serializable]
    public class IdentificacaoEstabelecimentoObra
    {
        public IdentificacaoEstabelecimentoObra()
        {
            IdentificacaoPrestadorServico = new IdentificacaoPrestadorServico();
        }
        /// <summary>
        /// TipoInscricao and IndicativoObra are plain ints, so tpInscEstab and indObra are written
        /// as 0 if never set.
        /// </summary>
        [XmlElement(ElementName = "tpInscEstab", Order = 1)]
        public int TipoInscricao { get; set; }
        [XmlElement(ElementName = "nrInscEstab", Order = 2)]
        public string NumeroInscricao { get; set; }
        [XmlElement(ElementName = "indObra", Order = 3)]
        public int IndicativoObra { get; set; }
        [XmlElement(ElementName = "idePrestServ", Order = 4)]
        public IdentificacaoPrestadorServico IdentificacaoPrestadorServico { get; set; }
    }
    [Serializable]
    public class IdentificacaoPrestadorServico
    {
        public IdentificacaoPrestadorServico()
        {
            // Starts with an empty list. XmlSerializer writes one nfs element per item with no
            // wrapper element, so an empty list produces no nfs at all.
            NotasFiscaisServicos = new List<NotasFiscaisServicos>();
        }

        [XmlElement(ElementName = "cnpjPrestador", Order = 1)]
        public string CNPJ { get; set; }

        [XmlIgnore]
        public double ValorTotalBruto { get; set; }
        [XmlElement(ElementName = "vlrTotalBruto", Order = 2)]
        public string ValorTotalBrutoStr { get { return String.Format("{0:0.00}", ValorTotalBruto); } set { } }

        [XmlIgnore]
        public double? ValorBaseRetencao { get; set; }
        [XmlElement(ElementName = "vlrTotalBaseRet", Order = 3)]
        public string ValorBaseRetencaoStr { get { return String.Format("{0:0.00}", ValorBaseRetencao); } set { } }

        [XmlIgnore]
        public double ValorTotalRetencao { get; set; }
        [XmlElement(ElementName = "vlrTotalRetPrinc", Order = 4)]
        public string ValorTotalRetencaoStr { get { return String.Format("{0:0.00}", ValorTotalRetencao); } set { } }

        [XmlIgnore]
        public double ValorTotalRetencaoAdicional { get; set; }
        [XmlElement(ElementName = "vlrTotalRetAdic", Order = 5)]
        [DefaultValue(null)]
        public string ValorTotalRetencaoAdicionalStr { get { return String.Format("{0:0.00}", ValorTotalRetencaoAdicional); } set { } }

        [XmlIgnore]
        public double ValorTotalNaoRetido { get; set; }
        [XmlElement(ElementName = "vlrTotalNRetPrinc", Order = 6)]
        [DefaultValue(null)]
        public string ValorTotalNaoRetidoStr { get { return String.Format("{0:0.00}", ValorTotalNaoRetido); } set { } }

        [XmlIgnore]
        public double ValorTotalNaoRetidoAdicional { get; set; }
        [XmlElement(ElementName = "vlrTotalNRetAdic", Order = 7)]
        [DefaultValue(null)]
        public string ValorTotalNaoRetidoAdicionalStr { get { return String.Format("{0:0.00}", ValorTotalNaoRetidoAdicional); } set { } }

        /// <summary>
        /// A plain int, written as 0 when unset.
        /// </summary>
        [XmlElement(ElementName = "indCPRB", Order = 8)]
        public int IndicativoCPRB { get; set; }

        [XmlElement(ElementName = "nfs", Order = 9)]
        public List<NotasFiscaisServicos> NotasFiscaisServicos { get; set; }
        /// <summary>
        /// Both process blocks start null and are left out of the XML until assigned. When present,
        /// they follow the nfs items.
        /// </summary>
        [XmlElement(ElementName = "infoProcRetPr", Order = 10)]
        public InformacaoProcessoPrevidencia InformacaoProcessoPrevidencia { get; set; }
        [XmlElement(ElementName = "infoProcRetAd", Order = 11)]
        public InformacaoProcessoPrevidenciaAdicional InformacaoProcessoPrevidenciaAdicional { get; set; }
    }
    [Serializable]
    public class InformacaoServicoTomado
    {
        public InformacaoServicoTomado()
        {
            IdentificacaoEstabelecimentoObra = new IdentificacaoEstabelecimentoObra();
        }
        [XmlElement(ElementName = "ideEstabObra", Order = 1)]
        public IdentificacaoEstabelecimentoObra IdentificacaoEstabelecimentoObra { get; set; }
    }

    [Serializable]
    [XmlRoot(ElementName = "Reinf", Namespace = "http://www.reinf.esocial.gov.br/schemas/evtTomadorServicos/v2_01_02")]
    public class Xml_R2010
    {
        public Xml_R2010()
        {
            EventoServicoTomado = new EventoServicoTomado();
        }
        [XmlElement(ElementName = "evtServTom")]
        public EventoServicoTomado EventoServicoTomado { get; set; }
    }
}

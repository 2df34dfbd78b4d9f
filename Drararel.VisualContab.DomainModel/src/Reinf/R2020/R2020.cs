/*
 * Mirrors the R2010 model for services provided: Xml_R2020, then EventoServicoPrestado,
 * infoServPrest, ideEstabPrest and ideTomador, where the amounts and the nfs list live. The root,
 * the event and infoServPrest are pre-created. ideEstabPrest, ideTomador and the nfs list stay
 * null until a caller builds them, and a null child is left out of the XML. Each amount is a
 * double under [XmlIgnore], written through a string twin with two decimals; the twin's empty
 * setter drops any value on reading.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Drararel.VisualContab.DomainModel.eSocial;

namespace Drararel.VisualContab.DomainModel.Reinf.R2020
{
    [Serializable]
    public class EventoServicoPrestado
    {
        /// <summary>
        /// Builds the event identification with 2, as the other events here do, and pre-creates the
        /// contributor and infoServPrest children.
        /// </summary>
        public EventoServicoPrestado()
        {
            IdentificacaoEmpregador = new Drararel.VisualContab.DomainModel.eSocial.IdentificacaoEmpregador();
            IdentificacaoEventoRetificavel = new IdentificacaoEventoRetificavel(2);
            InformacaoServicoPrestado = new InformacaoServicoPrestado();
        }

        [XmlAttribute(AttributeName = "id")]
        public string Id { get; set; }
        [XmlElement(ElementName = "ideEvento", Order = 1)]
        public IdentificacaoEventoRetificavel IdentificacaoEventoRetificavel { get; set; }
        [XmlElement(ElementName = "ideContri", Order = 2)]
        public Drararel.VisualContab.DomainModel.eSocial.IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }
        [XmlElement(ElementName = "infoServPrest", Order = 3)]
        public InformacaoServicoPrestado InformacaoServicoPrestado { get; set; }
    }
    [Serializable]
    public class IdentificacaoEstabelecimentoPrestacao
    {
        [XmlElement(ElementName = "tpInscEstabPrest", Order = 1)]
        public int TipoInscricao { get; set; }
        [XmlElement(ElementName = "nrInscEstabPrest", Order = 2)]
        public string NumeroInscricao { get; set; }
        /// <summary>
        /// No constructor creates ideTomador. Set it before serializing, or ideEstabPrest is
        /// written without it.
        /// </summary>
        [XmlElement(ElementName = "ideTomador", Order = 3)]
        public IdentificacaoTomadorServico IdentificacaoTomadorServico { get; set; }
    }
    [Serializable]
    public class IdentificacaoTomadorServico
    {
        /// <summary>
        /// All three codes are plain ints, written as 0 when unset.
        /// </summary>
        [XmlElement(ElementName = "tpInscTomador", Order = 1)]
        public int TipoInscricao { get; set; }
        [XmlElement(ElementName = "nrInscTomador", Order = 2)]
        public string NumeroInscricao { get; set; }
        [XmlElement(ElementName = "indObra", Order = 3)]
        public int IndicativoObra { get; set; }

        [XmlIgnore]
        public double ValorTotalBruto { get; set; }
        [XmlElement(ElementName = "vlrTotalBruto", Order = 4)]
        public string ValorTotalBrutoStr { get { return String.Format("{0:0.00}", ValorTotalBruto); } set { } }

        [XmlIgnore]
        public double ValorBaseRetencao { get; set; }
        [XmlElement(ElementName = "vlrTotalBaseRet", Order = 5)]
        public string ValorBaseRetencaoStr { get { return String.Format("{0:0.00}", ValorBaseRetencao); } set { } }

        [XmlIgnore]
        public double ValorTotalRetencao { get; set; }
        [XmlElement(ElementName = "vlrTotalRetPrinc", Order = 6)]
        public string ValorTotalRetencaoStr { get { return String.Format("{0:0.00}", ValorTotalRetencao); } set { } }

        [XmlIgnore]
        public double ValorTotalRetencaoAdicional { get; set; }
        [XmlElement(ElementName = "vlrTotalRetAdic", Order = 7)]
        public string ValorTotalRetencaoAdicionalStr { get { return String.Format("{0:0.00}", ValorTotalRetencaoAdicional); } set { } }

        [XmlIgnore]
        public double ValorTotalNaoRetido { get; set; }
        [XmlElement(ElementName = "vlrTotalNRetPrinc", Order = 8)]
        public string ValorTotalNaoRetidoStr { get { return String.Format("{0:0.00}", ValorTotalNaoRetido); } set { } }

        [XmlIgnore]
        public double ValorTotalNaoRetidoAdicional { get; set; }
        [XmlElement(ElementName = "vlrTotalNRetAdic", Order = 9)]
        public string ValorTotalNaoRetidoAdicionalStr { get { return String.Format("{0:0.00}", ValorTotalNaoRetidoAdicional); } set { } }
        /// <summary>
        /// No constructor creates this list, so no nfs elements appear until one is assigned. Each
        /// item then becomes its own nfs element.
        /// </summary>
        [XmlElement(ElementName = "nfs", Order = 10)]
        public List<NotasFiscaisServicos> NotasFiscaisServicos { get; set; }
        /// <summary>
        /// Both process blocks are null until set, and are then written after the nfs items.
        /// </summary>
        [XmlElement(ElementName = "infoProcRetPr", Order = 11)]
        public InformacaoProcessoPrevidencia InformacaoProcessoPrevidencia { get; set; }
        [XmlElement(ElementName = "infoProcRetAd", Order = 12)]
        public InformacaoProcessoPrevidenciaAdicional InformacaoProcessoPrevidenciaAdicional { get; set; }
    }
    [Serializable]
    public class InformacaoServicoPrestado
    {
        [XmlElement(ElementName = "ideEstabPrest", Order = 1)]
        public IdentificacaoEstabelecimentoPrestacao IdentificacaoEstabelecimentoPrestacao { get; set; }
    }

    [Serializable]
    [XmlRoot(ElementName = "Reinf", Namespace = "http://www.reinf.esocial.gov.br/schemas/evtPrestadorServicos/v2_01_02")]
    public class Xml_R2020
    {
        public Xml_R2020()
        {
            EventoServicoPrestado = new EventoServicoPrestado();
        }
        [XmlElement(ElementName = "evtServPrest")]
        public EventoServicoPrestado EventoServicoPrestado { get; set; }
    }
}

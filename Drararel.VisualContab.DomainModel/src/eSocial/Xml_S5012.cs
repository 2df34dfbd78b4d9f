/*
 * Maps the evtIrrf totalizer to XML under the evtIrrf v_S_01_03_00 root namespace. The root
 * creates the event, the event creates its ideEvento, and the rest stays null until set. infoIRRF
 * carries monthly and daily revenue-code totals as arrays.
 */
using Drararel.VisualContab.DomainModel.eSocial.S5001;
using Drararel.Framework.Core.Enumerador;
using System;
using System.Xml.Serialization;

namespace Drararel.VisualContab.DomainModel.eSocial
{
    [Serializable]
    [XmlRoot(ElementName = "eSocial", Namespace = "http://www.esocial.gov.br/schema/evt/evtIrrf/v_S_01_03_00")]
    public class Xml_S5012
    {
        [XmlElement(ElementName = "evtIrrf")]
        public EventoIrrf EventoIrrf { get; set; }

        public Xml_S5012()
        {
            // Created up front so a new root always serializes with an evtIrrf element.
            this.EventoIrrf = new EventoIrrf();
        }
    }

    public class EventoIrrf 
    {
        /// <summary>
        /// Id is an attribute of evtIrrf, not a child element.
        /// </summary>
        [XmlAttribute]
        public string Id { get; set; }
        [XmlElement(ElementName = "ideEvento", Order = 0)]
        public S5001.IdentificacaoEventoRetorno IdentificacaoEvento { get; set; }
        [XmlElement(ElementName = "ideEmpregador", Order = 1)]
        public IdentificacaoEmpregador IdentificacaoEmpregador { get; set; }
        [XmlElement(ElementName = "infoIRRF", Order = 2)]
        public InformacaoIRRF InformacaoIRRF { get; set; }

        public EventoIrrf()
        {
            // Only ideEvento is created; ideEmpregador and infoIRRF are omitted from the output
            // until assigned.
            this.IdentificacaoEvento = new S5001.IdentificacaoEventoRetorno();
        }
    }

    [Serializable]
    public class InformacaoIRRF 
    {
        [XmlElement(ElementName = "nrRecArqBase", Order = 1)]
        public string NumeroReciboArquivoBase { get; set; }

        /// <summary>
        /// A plain int, so indExistInfo is written even when unset, as 0; compare the string
        /// version in InformacaoContribuicaoSocial.
        /// </summary>
        [XmlElement(ElementName = "indExistInfo", Order = 2)]
        public int IndicativoExistenciaIRRF { get; set; }

        /// <summary>
        /// Every infoCRMen occurrence is read into this array.
        /// </summary>
        [XmlElement(ElementName = "infoCRMen", Order = 3)]
        public InformacaoConsolidadaCodigoReceitaMensal[] InformacoesConsolidadaCodigoReceitaMensal { get; set; }

        /// <summary>
        /// Every infoCRDia occurrence is read into this array.
        /// </summary>
        [XmlElement(ElementName = "infoCRDia", Order = 4)]
        public InformacaoConsolidadaCodigoReceitaDiario[] InformacoesConsolidadaCodigoReceitaDiario { get; set; }
    }

    [Serializable]
    public class InformacaoConsolidadaCodigoReceitaMensal
    {
        /// <summary>
        /// The monthly code is text and both amounts are doubles, so vrCRMen and vrCRMenSusp are
        /// written even when 0.
        /// </summary>
        [XmlElement(ElementName = "CRMen", Order = 1)]
        public string CodigoReceitaMensal { get; set; }
        [XmlElement(ElementName = "vrCRMen", Order = 2)]
        public double ValorMensal { get; set; }
        [XmlElement(ElementName = "vrCRMenSusp", Order = 3)]
        public double ValorMensalSuspenso { get; set; }

    }

    [Serializable]
    public class InformacaoConsolidadaCodigoReceitaDiario
    {
        /// <summary>
        /// The day of the period is an int, followed by that day's code and amounts in Order 2 to
        /// 4.
        /// </summary>
        [XmlElement(ElementName = "perApurDia", Order = 1)]
        public int Dia { get; set; }
        [XmlElement(ElementName = "CRDia", Order = 2)]
        public string CodigoReceitaDiario { get; set; }
        [XmlElement(ElementName = "vrCRDia", Order = 3)]
        public double ValorDiario { get; set; }
        [XmlElement(ElementName = "vrCRDiaSusp", Order = 4)]
        public double ValorDiarioSuspenso { get; set; }
    }
}

/*
 * Models the evtAssocDespRec event. Xml_R2030 pre-creates EventoAssociacaoDesportivaRecebido,
 * which pre-creates its ideEvento (built with 2) and its ideContri. IdentificacaoEstabelecimento
 * lists RecursosRecebidos, one recursosRec element per entry, and each entry writes its amounts
 * through two-decimal string twins. The twins' empty setters let XmlSerializer include them while
 * discarding anything read back.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Drararel.Framework.Core.Enumerador;
using Drararel.VisualContab.DomainModel.Reinf.R1000;
using Drararel.VisualContab.DomainModel.Reinf.R1070;
using Drararel.VisualContab.DomainModel.Reinf.R2010;
using Drararel.VisualContab.DomainModel.Reinf.R2020;
using static Drararel.Framework.Core.Enumerador.Enumeradores;

namespace Drararel.VisualContab.DomainModel.Reinf.R2030
{
    [Serializable]
    public class EventoAssociacaoDesportivaRecebido
    {
        public EventoAssociacaoDesportivaRecebido()
        {
            IdentificacaoEmpregador = new IdentificacaoEmpregadorAssociacaoRecebido();
            IdentificacaoEventoRetificavel = new IdentificacaoEventoRetificavelAssociacao(2);
        }

        [XmlAttribute(AttributeName = "id")]
        public string Id { get; set; }
        [XmlElement(ElementName = "ideEvento", Order = 1)]
        public IdentificacaoEventoRetificavelAssociacao IdentificacaoEventoRetificavel { get; set; }
        [XmlElement(ElementName = "ideContri", Order = 2)]
        public IdentificacaoEmpregadorAssociacaoRecebido IdentificacaoEmpregador { get; set; }
    }
    [Serializable]
    public class IdentificacaoEstabelecimento
    {
        public IdentificacaoEstabelecimento()
        {
            // Defaults to 1, so tpInscEstab is 1 unless a caller changes it.
            TipoInscricao = 1;
        }
        [XmlElement(ElementName = "tpInscEstab", Order = 1)]
        public int TipoInscricao { get; set; }
        [XmlElement(ElementName = "nrInscEstab", Order = 2)]
        public string NumeroInscricao { get; set; }
        /// <summary>
        /// The constructor does not create this list, so it writes nothing while null. Once
        /// assigned, each item is emitted as its own recursosRec element with no wrapper.
        /// </summary>
        [XmlElement(ElementName = "recursosRec", Order = 3)]
        public List<RecursosRecebidos> RecursosRecebidos { get; set; }
    }
    [Serializable]
    public class RecursosRecebidos
    {
        public RecursosRecebidos()
        {
            // infoRecurso is pre-created, so it is written for every entry unless set to null.
            this.InformacoesRecursos = new InformacoesRecursos();
        }

        [XmlElement(ElementName = "cnpjOrigRecurso", Order = 1)]
        public string CNPJ { get; set; }

        [XmlIgnore]
        public double ValorTotalRecebido { get; set; }
        [XmlElement(ElementName = "vlrTotalRec", Order = 2)]
        public string ValorTotalRecebidoStr { get { return String.Format("{0:0.00}", ValorTotalRecebido); } set { } }

        [XmlIgnore]
        public double ValorTotalRetido { get; set; }
        [XmlElement(ElementName = "vlrTotalRet", Order = 3)]
        public string ValorTotalRetidoStr { get { return String.Format("{0:0.00}", ValorTotalRetido); } set { } }
        [XmlIgnore]
        public double ValorTotalNaoRetido { get; set; }
        [XmlElement(ElementName = "vlrTotalNRet", Order = 4)]
        public string ValorTotalNaoRetidoStr { get { return String.Format("{0:0.00}", ValorTotalNaoRetido); } set { } }

        [XmlElement(ElementName = "infoRecurso", Order = 5)]
        public InformacoesRecursos InformacoesRecursos { get; set; }
    }

    [Serializable]
    [XmlRoot(ElementName = "Reinf", Namespace = "http://www.reinf.esocial.gov.br/schemas/evtRecursoRecebidoAssociacao/v2_01_02")]
    public class Xml_R2030
    {
        public Xml_R2030()
        {
            EventoAssociacaoDesportivaRecebidos = new EventoAssociacaoDesportivaRecebido();
        }
        [XmlElement(ElementName = "evtAssocDespRec")]
        public EventoAssociacaoDesportivaRecebido EventoAssociacaoDesportivaRecebidos { get; set; }
    }
}

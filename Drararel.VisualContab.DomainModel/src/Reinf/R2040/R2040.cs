/*
 * Models the evtAssocDespRep event, in parallel with the R2030 model. Xml_R2040 pre-creates
 * EventoAssociacaoDesportivaRepasse, which pre-creates its ideEvento (built with 2) and its
 * ideContri. The namespace declares its own IdentificacaoEstabelecimento, whose recursosRep list
 * holds RecursosRepassados entries. Each entry writes its amounts as two-decimal text and can add
 * an infoProc block that the R2030 entries do not have.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Drararel.Framework.Core.Enumerador;
using Drararel.VisualContab.DomainModel.Reinf.R1000;
using Drararel.VisualContab.DomainModel.Reinf.R1070;
using Drararel.VisualContab.DomainModel.Reinf.R2010;
using Drararel.VisualContab.DomainModel.Reinf.R2020;
using Drararel.VisualContab.DomainModel.Reinf.R2030;
using Drararel.VisualContab.DomainModel.Reinf.R2050;
using static Drararel.Framework.Core.Enumerador.Enumeradores;

namespace Drararel.VisualContab.DomainModel.Reinf.R2040
{
    [Serializable]
    public class EventoAssociacaoDesportivaRepasse
    {
        public EventoAssociacaoDesportivaRepasse()
        {
            IdentificacaoEventoRetificavel = new IdentificacaoEventoRetificavelAssociacao(2);
            IdentificacaoEmpregador = new IdentificacaoEmpregadorAssociacaoRepasse();
        }

        [XmlAttribute(AttributeName = "id")]
        public string Id { get; set; }
        [XmlElement(ElementName = "ideEvento", Order = 1)]
        public IdentificacaoEventoRetificavelAssociacao IdentificacaoEventoRetificavel { get; set; }
        [XmlElement(ElementName = "ideContri", Order = 2)]
        public IdentificacaoEmpregadorAssociacaoRepasse IdentificacaoEmpregador { get; set; }
    }
    /// <summary>
    /// Inside this namespace the name resolves to this class, not to the R2030 class of the same
    /// name brought in by a using directive, because types of the enclosing namespace take
    /// precedence over using directives.
    /// </summary>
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
        /// Null until assigned, so no recursosRep is written. Each item is then written as its own
        /// recursosRep element.
        /// </summary>
        [XmlElement(ElementName = "recursosRep", Order = 3)]
        public List<RecursosRepassados> RecursosRepassados { get; set; }
    }
    [Serializable]
    public class RecursosRepassados
    {
        public RecursosRepassados()
        {
            // infoRecurso is pre-created, while infoProc starts null and is omitted until set.
            this.InformacoesRecursos = new InformacoesRecursos();
        }

        [XmlElement(ElementName = "cnpjAssocDesp", Order = 1)]
        public string CNPJ { get; set; }

        [XmlIgnore]
        public double ValorTotalRepasse { get; set; }
        [XmlElement(ElementName = "vlrTotalRep", Order = 2)]
        public string ValorTotalRepasseStr { get { return String.Format("{0:0.00}", ValorTotalRepasse); } set { } }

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
        /// <summary>
        /// Written last, after infoRecurso, because of Order 6, and only when not null.
        /// </summary>
        [XmlElement(ElementName = "infoProc", Order = 6)]
        public InformacoesProcessos InformacoesProcessos { get; set; }
    }

    [Serializable]
    [XmlRoot(ElementName = "Reinf", Namespace = "http://www.reinf.esocial.gov.br/schemas/evtRecursoRepassadoAssociacao/v2_01_02")]
    public class Xml_R2040
    {
        public Xml_R2040()
        {
            EventoAssociacaoDesportivaRepasses = new EventoAssociacaoDesportivaRepasse();
        }
        [XmlElement(ElementName = "evtAssocDespRep")]
        public EventoAssociacaoDesportivaRepasse EventoAssociacaoDesportivaRepasses { get; set; }
    }
}

/*
 * Body of infoDeslig: the reason, the dates, the alimony figures and a series of optional
 * sub-blocks. XmlIgnore properties hold the typed values, and string twins write them, dates as
 * yyyy-MM-dd and numbers with en-US formatting. When no value is set, a nullable twin returns null
 * and XmlSerializer leaves the element out, so optional fields stay absent rather than empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;
using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensoes;

namespace Drararel.VisualContab.DomainModel.eSocial.S2299
{
    [Serializable]
    public class InformacaoDesligamento
    {
        [XmlElement(ElementName = "mtvDeslig", Order = 1)]
        public string MotivoDesligamento { get; set; }

        [XmlIgnore]
        public DateTime DataDesligamento { get; set; }

        [XmlElement(ElementName = "dtDeslig", Order = 2)]
        public string DataDesligamentoStr { get => DataDesligamento.ToString("yyyy-MM-dd"); set { } }

        [XmlElement(ElementName = "indPagtoAPI", Order = 3)]
        public string IndicativoPagamentoAvisoPrevio { get; set; }

        [XmlIgnore]
        public DateTime? DataProjetadaFimAvisoPrevio { get; set; }

        [XmlElement(ElementName = "dtProjFimAPI", Order = 4)]
        public string DataProjetadaFimAvisoPrevioStr { get => DataProjetadaFimAvisoPrevio?.ToString("yyyy-MM-dd"); set { } }

        [XmlIgnore]
        public int? PensaoAlimenticia { get; set; }

        /// <summary>
        /// DefaultValue(null) and a null getter keep pensAlim out while PensaoAlimenticia is unset,
        /// and a value of 2 is written as "2".
        /// </summary>
        [DefaultValue(null)]
        [XmlElement(ElementName = "pensAlim", Order = 5)]
        public string PensaoAlimenticiaStr { get => PensaoAlimenticia?.ToString(); set { } }

        [XmlIgnore]
        public double? PercentualPensaoAlimenticia { get; set; }

        [DefaultValue(null)]
        [XmlElement(ElementName = "percAliment", Order = 6)]
        public string PercentualPensaoAlimenticiaStr { get => PercentualPensaoAlimenticia?.ToString("#.##", new CultureInfo("en-us")); set { } }

        [XmlIgnore]
        public double? ValorPensaoAlimenticia { get; set; }

        [DefaultValue(null)]
        [XmlElement(ElementName = "vrAlim", Order = 7)]
        public string ValorPensaoAlimenticiaStr { get => ValorPensaoAlimenticia?.ToString("#.##", new CultureInfo("en-us")); set { } }

        /// <summary>
        /// No member uses Order 8 or 10, so nrProcTrab follows vrAlim directly and infoInterm
        /// follows nrProcTrab.
        /// </summary>
        [XmlElement(ElementName = "nrProcTrab", Order = 9)]
        public string NumeroProcessoTrabalhista { get; set; }

        [XmlElement(ElementName = "infoInterm", Order = 11)]
        public List<InformacaoIntermitente> InformacaoIntermitente { get; set; }

        [XmlElement(ElementName = "observacoes", Order = 12)]
        public Observacoes Observacao { get; set; }

        [XmlElement(ElementName = "sucessaoVinc", Order = 13)]
        public SucessaoVinculoDesligamento SucessaoVinculo { get; set; }

        [XmlElement(ElementName = "transfTit", Order = 14)]
        public TransferenciaTitularidade TransferenciaTitularidade { get; set; }

        [XmlElement(ElementName = "mudancaCPF", Order = 15)]
        public MudancaCPFDesligamento MudancaCPF { get; set; }

        [XmlElement(ElementName = "verbasResc", Order = 16)]
        public VerbasRescisoria VerbasRescisoria { get; set; }

        [XmlElement(ElementName = "quarentena", Order = 17)]
        public Quarentena Quarentena { get; set; }

        [XmlElement(ElementName = "consigFGTS", Order = 18)]
        public CreditoConsignadoFGTS ConsigFGTS { get; set; }
    }
}

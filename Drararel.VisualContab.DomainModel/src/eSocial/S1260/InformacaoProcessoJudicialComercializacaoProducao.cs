using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using System.Text.Json.Serialization;
using System.Xml;
using System.Xml.Serialization;


namespace Drararel.VisualContab.DomainModel.eSocial.S1260
{
    /// <summary>
    /// Court-case suspension data; the amount fields are ints and serialize with no decimal part.
    /// </summary>
    public class InformacaoProcessoJudicialComercializacaoProducao
    {
        /// <summary>
        /// [tpProc]Tipo do Processo ou Documento.
        /// Tabela 18 – Tipo do Processo ou Documento
        /// </summary>
        [XmlElement(ElementName = "tpProc", Order = 1)]
        public int TipoProcesso { get; set; }

        /// <summary>
        /// [nrProcJud] Número do processo ou documento.
        ///  Regras de sintaxe do campo: mínimo: 15, máximo: 30
        /// Preenchimento: Informar o número do processo ou documento.
        /// </summary>
        [XmlElement(ElementName = "nrProcJud", Order = 2)]
        public string NumeroProcessoJudicial { get; set; }

        /// <summary>
        /// [codSusp]Código de Suspensão.
        /// Tabela 32 - Código de Suspensão de Exigibilidade
        /// Preenchimento: Informar o código de suspensão de exigibilidade da Contribuição Previdenciária.
        /// </summary>
        [XmlElement(ElementName = "codSusp", Order = 3)]
        public int CodigoSuspensao { get; set; }

        /// <summary>
        /// [vrCPSusp] Valor da Contribuição Previdenciária suspensa.
        /// Preenchimento: Caso tenha valor suspenso de Contribuição Previdenciária, informar o valor referente à suspensão.
        /// </summary>
        [XmlElement(ElementName = "vrCPSusp", Order = 4)]
        public double ValorContribuicaoPrevidenciariaSuspensao { get; set; }

        /// <summary>
        /// [vrRatSusp] Valor do Rat suspenso
        /// Regras de sintaxe do campo:
        /// - mínimo: 1
        /// -Preenchimento: Caso tenha valor suspenso da Contribuição para o Seguro contra Acidentes do Trabalho, informar o valor referente à suspensão.
        /// </summary>
        [XmlElement(ElementName = "vrRatSusp", Order = 5)]
        public double ValorRateioSuspensao { get; set; }

        /// <summary>
        /// [vrSenarSusp]Valor da Contribuição para o Senar suspenso.
        /// Regras de sintaxe do campo: mínimo: 1. Preenchimento: Caso tenha valor suspenso da Contribuição para o Senar, informar o valor
        /// referente à suspensão.
        /// </summary>
        [XmlElement(ElementName = "vrSenarSusp", Order = 6)]
        public double ValorContribuicaoSenar { get; set; }
    }
}

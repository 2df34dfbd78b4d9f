using Drararel.Framework.Core.Enumerador;
using Drararel.Framework.Core.Extensions;
using System;
using System.Text.Json.Serialization;
using System.Xml.Serialization;


namespace Drararel.VisualContab.DomainModel.eSocial.S2200
{
    /// <summary>
    /// Employment bond block of S-2200. The Order values decide the element sequence the schema
    /// checks, and Order 4 is not used here.
    /// </summary>
    [Serializable]
    public class Vinculo
    {
        /// <summary>
        /// [matricula] Matrícula atribuída ao trabalhador pela empresa.
        /// </summary>
        [XmlElement(ElementName = "matricula", Order = 1)]
        public string Matricula { get; set; }

        /// <summary>
        /// [tpRegTrab] Tipo de regime trabalhista.
        /// Tabela 02 - Tipo de Regime Trabalhista
        /// </summary>
        [XmlElement(ElementName = "tpRegTrab", Order = 2)]
        public int TipoRegimeTrabalho { get; set; }

        /// <summary>
        /// [tpRegPrev]Tipo de regime previdenciário.
        /// Tabela 20-Regimes Previdenciários de Servidores Estatutários.
        /// </summary>
        [XmlElement(ElementName = "tpRegPrev", Order = 3)]
        public int TipoRegimePrevidenciario { get; set; }

        /// <summary>
        /// [cadIni] Indicativo de evento realizado pela fase de implantação do eSocial ou por uma nova implantação após uma
        /// interrupção.
        /// ― Preenchimento obrigatório para o empregador implantador, mesmo sem a ocorrência de movimentação de pessoal.
        /// </summary>
        [XmlElement(ElementName = "cadIni", Order = 5)]
        public string CadastroInicial { get; set; }

        /// <summary>
        /// [infoRegimeTrab][infoCeletista] Informações do Vínculo dos Trabalhadores Celetista.
        /// </summary>
        [XmlElement(ElementName = "infoRegimeTrab", Order = 6)]
        public InformacaoRegimeTrabalhista InformacaoRegimeTrabalhista { get; set; }

        /// <summary>
        /// Contract information; emitted after infoRegimeTrab because of the Order values.
        /// </summary>
        [XmlElement(ElementName = "infoContrato", Order = 7)]
        public InformacaoContrato InformacaoContrato { get; set; }

        /// <summary>
        /// [sucessaoVinc]Sucessão de Vínculos
        /// </summary>
        [XmlElement(ElementName = "sucessaoVinc", Order = 8)]
        public SucessaoVincAdm SucessaoVinculoAdmissional { get; set; }

        /// <summary>
        /// [transfDom] Transferência de domésticos.
        /// </summary>
        [XmlElement(ElementName = "transfDom", Order = 9)]
        public TransferenciaDomestica TransferenciaDomestica { get; set; }

        /// <summary>
        /// [mudancaCPF][novoCPF] Alteração de CPF do trabalhador para regularização cadastral evitando duplicidade de cadastros.
        /// ― Preenchimento obrigatório quando o empregador está comunicando a admissão com um novo CPF para substituir um antigo.
        /// </summary>
        [XmlElement(ElementName = "mudancaCPF", Order = 10)]
        public MudancaCPFTrabalhador MudancaCPF { get; set; }

        /// <summary>
        /// Null objects are left out by XmlSerializer, so optional blocks such as this only appear
        /// when set.
        /// </summary>
        [XmlElement(ElementName = "afastamento", Order = 11)]
        public Afastamento Afastamento { get; set; }

        /// <summary>
        /// Placed last under the Order values; same omission rule when null.
        /// </summary>
        [XmlElement(ElementName = "desligamento", Order = 12)]
        public Desligamento Desligamento { get; set; }

    }
}

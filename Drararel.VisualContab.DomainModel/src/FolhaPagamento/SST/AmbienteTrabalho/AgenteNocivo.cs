/*
 * Maps the tables of a work-environment risk exposure record to classes, one property per column
 * through the Table, Column and Key attributes. ExposicaoRisco is the root, and each
 * ExposicaoRiscoAgenteNocivo row carries its ExposicaoRiscoId and points at an AgenteNocivo lookup
 * row. Each agent row owns ExposicaoRiscoInfoEpi rows keyed by ExposicaoRiscoAgenteNocivoId, and
 * those in turn own ExposicaoRiscoEpi and ExposicaoRiscoEpiComplemento rows keyed by
 * ExposicaoRiscoInfoEpiId. ExposicaoRiscoResponsavel rows hang off the root by ExposicaoRiscoId.
 * The classes hold no logic, and every link between them rests on these matching integer id
 * columns.
 */
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.DomainModel.Geral;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento.SST.AmbienteTrabalho
{
    /// <summary>
    /// Lookup row that ExposicaoRiscoAgenteNocivo refers to through AgenteNocivoId. Codigo is a
    /// string, so any leading zeros are kept.
    /// </summary>
    [Table("AGENTENOCIVO")]
    public class AgenteNocivo
    {
        [Key, Column("AGENTENOCIVOID")]
        public int AgenteNocivoId { get; set; }

        [Column("CODIGO")]
        public string Codigo { get; set; }

        [Column("DESCRICAO")]
        public string Descricao { get; set; }

    }
}

namespace Drararel.VisualContab.DomainModel.FolhaPagamento.SST.AmbienteTrabalho
{
    /// <summary>
    /// Representa a exposição aos fatores de risco relacionados ao trabalho.
    /// </summary>
    [Table("EXPRISCO")]
    public class ExposicaoRisco
    {
        [Key, Column("EXPRISCOID")]
        public int ExposicaoRiscoId { get; set; }

        [Column("EMPRESAID")]
        public int EmpresaId { get; set; }

        /// <summary>
        /// FuncionarioId and SocioId are both nullable, and nothing in this class requires either
        /// one to be set, so readers must handle a row with neither.
        /// </summary>
        [Column("FUNCIONARIOID")]
        public int? FuncionarioId { get; set; }

        [Column("SOCIOID")]
        public int? SocioId { get; set; }

        /// <summary>
        /// Non-nullable, so a new instance holds DateTime.MinValue until this is set.
        /// </summary>
        [Column("INICIOCONDICAO")]
        public DateTime DataInicioCondicao { get; set; }

        [Column("TIPOLOCALAMB")]
        public int TipoLocalAmbiente { get; set; }

        [Column("SETOR")]
        public string Setor { get; set; }

        [Column("TIPOINSCRICAOID")]
        public int TipoInscricaoId { get; set; }

        /// <summary>
        /// Kept as text exactly as given, with no length or digit check in this class.
        /// </summary>
        [Column("CNPJ")]
        public string CNPJ { get; set; }

        [Column("ATIVIDADE")]
        public string Atividade { get; set; }

        [Column("OBSERVACAO")]
        public string Observacao { get; set; }

        /// <summary>
        /// Navigation properties are virtual so that a proxy-generating ORM can override them for
        /// lazy loading. Making them non-virtual would take that away.
        /// </summary>
        public virtual TipoInscricao TipoInscricao { get; set; }

        [ForeignKey("TRABALHADORID")]
        public virtual Trabalhador Trabalhador { get; set; }

        /// <summary>
        /// Child rows link back through their own ExposicaoRiscoId column. The collection is null
        /// on a new instance until it is assigned or loaded.
        /// </summary>
        public virtual ICollection<ExposicaoRiscoAgenteNocivo> ExposicaoRiscoAgenteNocivos { get; set; }

        public virtual ICollection<ExposicaoRiscoResponsavel> Responsaveis { get; set; }
    }
}

namespace Drararel.VisualContab.DomainModel.FolhaPagamento.SST.AmbienteTrabalho
{
    /// <summary>
    /// One harmful agent within one exposure. ExposicaoRiscoId names the parent and AgenteNocivoId
    /// the lookup row, so the same agent can appear under many exposures.
    /// </summary>
    [Table("EXPRISCOAGENTENOCIVO")]
    public class ExposicaoRiscoAgenteNocivo
    {
        [Key, Column("EXPRISCOAGENTENOCIVOID")]
        public int ExposicaoRiscoAgenteNocivoId { get; set; }

        [Column("EXPRISCOID")]
        public int ExposicaoRiscoId { get; set; }

        [Column("AGENTENOCIVOID")]
        public int AgenteNocivoId { get; set; }

        [Column("DESCRICAOAGENTENOCIVO")]
        public string DescricaoAgenteNocivo { get; set; }

        /// <summary>
        /// Nullable, unlike IntensidadeConcentracao and LimiteTolerancia below, which are doubles
        /// that read 0 when never set.
        /// </summary>
        [Column("TIPOAVALIACAO")]
        public int? TipoAvaliacao { get; set; }

        [Column("INTENSIDADECONCENTRACAO")]
        public double IntensidadeConcentracao { get; set; }

        [Column("LIMITETOLERANCIA")]
        public double LimiteTolerancia { get; set; }

        [Column("UNIDADEID")]
        public int? UnidadeId { get; set; }

        [Column("TECNICAMEDICAO")]
        public string TecnicaMedicao { get; set; }

        [Column("PROCESSOJUDICIAL")]
        public string ProcessoJudicial { get; set; }

        public virtual AgenteNocivo AgenteNocivo { get; set; }

        /// <summary>
        /// Declared as List rather than ICollection. Each item carries this row's id in its
        /// ExposicaoRiscoAgenteNocivoId.
        /// </summary>
        public virtual List<ExposicaoRiscoInfoEpi> ExposicaoRiscoInfoEpis {get; set;}
    }
}

namespace Drararel.VisualContab.DomainModel.FolhaPagamento.SST.AmbienteTrabalho
{
    /// <summary>
    /// Attached to one ExposicaoRiscoInfoEpi through ExposicaoRiscoInfoEpiId, with no navigation
    /// back to that parent.
    /// </summary>
    [Table("EXPRISCOEPI")]
    public class ExposicaoRiscoEpi
    {
        [Key, Column("EXPRISCOEPIID")]
        public int ExposicaoRiscoEpiId { get; set; }

        [Column("EXPRISCOINFOEPIID")]
        public int ExposicaoRiscoInfoEpiId { get; set; }

        [Column("DOCUMENTOAPROVACAO")]
        public string DocumentoAprovacao { get; set; }

        [Column("DESCRICAOEPI")]
        public string DescricaoEPI { get; set; }
    }
}

namespace Drararel.VisualContab.DomainModel.FolhaPagamento.SST.AmbienteTrabalho
{
    /// <summary>
    /// Uses the same parent key as ExposicaoRiscoEpi, so both child kinds sit under one
    /// ExposicaoRiscoInfoEpi. Every flag here is a non-nullable int that reads 0 when unset.
    /// </summary>
    [Table("EXPRISCOEPICOMPL")]
    public class ExposicaoRiscoEpiComplemento
    {
        [Key, Column("EXPRISCOEPICOMPLID")]
        public int ExposicaoRiscoComplementoEpiId { get; set; }

        [Column("EXPRISCOINFOEPIID")]
        public int ExposicaoRiscoInfoEpiId { get; set; }

        [Column("MEDIDAPROTECAO")]
        public int MedidaProtecao { get; set; }

        [Column("CONDICAOFUNCIONAMENTO")]
        public int CondicaoFuncionamento { get; set; }

        [Column("USOININTERRUPTO")]
        public int UsoIninterrupto { get; set; }

        [Column("PRAZOVALIDADE")]
        public int PrazoValidade { get; set; }

        [Column("PERIODICIDADETROCA")]
        public int PeriodicidadeTroca { get; set; }

        [Column("HIGIENIZACAO")]
        public int Higienizacao { get; set; }
    }
}

namespace Drararel.VisualContab.DomainModel.FolhaPagamento.SST.AmbienteTrabalho
{
    [Table("EXPRISCOINFOEPI")]
    public class ExposicaoRiscoInfoEpi
    {
        [Key, Column("EXPRISCOINFOEPIID")]
        public int ExposicaoRiscoInfoEpiId { get; set; }

        [Column("EXPRISCOAGENTENOCIVOID")]
        public int ExposicaoRiscoAgenteNocivoId { get; set; }

        [Column("UTILIZAEPC")]
        public int UtilizaEpc { get; set; }

        [Column("EFICACIAEPC")]
        public int EficaciaEpc { get; set; }

        [Column("UTILIZAEPI")]
        public int UtilizaEpi { get; set; }

        [Column("EFICACIAEPI")]
        public int EficaciaEpi { get; set; }

        public virtual List<ExposicaoRiscoEpiComplemento> ExposicaoRiscoEpiComplementos { get; set; }

        public virtual List<ExposicaoRiscoEpi> ExposicaoRiscoEpis { get; set; }
    }
}

namespace Drararel.VisualContab.DomainModel.FolhaPagamento.SST.AmbienteTrabalho
{
    [Table("EXPRISCORESPONSAVEL")]
    public class ExposicaoRiscoResponsavel
    {
        /// <summary>
        /// The property name differs from its column EXPRISCORESPONSAVELID, so queries and
        /// assignments must use the property name as it stands.
        /// </summary>
        [Key, Column("EXPRISCORESPONSAVELID")]
        public int ExposicaoRiscoEpiId { get; set; }

        [Column("EXPRISCOID")]
        public int ExposicaoRiscoId { get; set; }

        [Column("CPF")]
        public string CPF { get; set; }

        [Column("ORGAOCLASSE")]
        public int OrgaoClasse { get; set; }

        [Column("DESCRICAOORGAOCLASSE")]
        public string DescricaoOrgaoClasse { get; set; }

        [Column("NUMEROORGAOCLASSE")]
        public string NumeroOrgaoClasse { get; set; }

        [Column("UFORGAOCLASSE")]
        public string UfOrgaoClasse { get; set; }
    }
}

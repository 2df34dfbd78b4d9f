/*
 * Maps the CAT record and its lookup and child tables to classes through Table, Column and Key
 * attributes. A CAT row holds the accident's date, time, place and outcome as columns. It links to
 * shared rows such as Municipio, Logradouro, Empresa and TipoInscricao, and owns collections of
 * CATParteAtingida, CATAgenteCausador and Atestado rows. Each child class holds the parent's CatId
 * plus the id of its lookup row, so one accident can list several body parts and several agents.
 */
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.DomainModel.Geral;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento.SST
{
    [Table("CAT")]
    public class CAT
    {
        [Key, Column("CATID")]
        public int CatId { get; set; }

        [Column("EMPRESAID")]
        public int EmpresaId { get; set; }

        [Column("FUNCIONARIOID")]
        public int? FuncionarioId { get; set; }

        [Column("SOCIOID")]
        public int? SocioId { get; set; }

        /// <summary>
        /// Date and hour are kept in separate columns, so a full moment is DataAcidente.Date plus
        /// HoraAcidente.
        /// </summary>
        [Column("DATAACIDENTE")]
        public DateTime DataAcidente { get; set; }

        /// <summary>
        /// A plain int with no navigation to the TipoAcidente class, so reading its Codigo or
        /// Descricao needs a separate lookup.
        /// </summary>
        [Column("TIPOACIDENTEID")]
        public int TipoAcidente { get; set; }

        [Column("HORAACIDENTE")]
        public TimeSpan HoraAcidente { get; set; }

        /// <summary>
        /// This TimeSpan is a duration, for example 4 hours 30 minutes worked before the accident,
        /// not a clock time.
        /// </summary>
        [Column("HORASTRABANTESACIDENTE")]
        public TimeSpan HoraTrabalhadasAntesAcidente { get; set; }

        [Column("TIPOCAT")]
        public int TipoCAT { get; set; }

        [Column("HOUVEOBITO")]
        public int HouveObito { get; set; }

        /// <summary>
        /// Nullable, while HouveObito is a plain int. The class does not tie the two together.
        /// </summary>
        [Column("DATAOBITO")]
        public DateTime? DataObito { get; set; }

        [Column("COMUNICADOPOLICIA")]
        public int ComunicadoPolicia { get; set; }

        [Column("OBSERVACAO")]
        public string Observacao { get; set; }

        [Column("TIPOLOCALACIDENTE")]
        public int TipoLocalAcidente { get; set; }

        [Column("TIPOINSCRICAOID")]
        public int? TipoInscricaoId { get; set; }

        [Column("CNPJLOCALACIDENTE")]
        public string CnpjLocalAcidente { get; set; }

        /// <summary>
        /// The property and column names differ here. By name, this id pairs with the
        /// AgenteCausador navigation below, which is separate from the CATAgenteCausador
        /// collection.
        /// </summary>
        [Column("SITUACAOGERADORAID")]
        public int? AgenteCausadorId { get; set; }

        [Column("DATACATORIGINAL")]
        public DateTime? DataCatOriginal { get; set; }

        [Column("NUMEROCATORIGINAL")]
        public string NumeroCatOriginal { get; set; }

        /// <summary>
        /// Only LogradouroId and MunicipioId point at lookup rows. Street, number, CEP and district
        /// are free strings.
        /// </summary>
        [Column("LOGRADOUROID")]
        public int? LogradouroId { get; set; }

        [Column("ENDERECO")]
        public string Endereco { get; set; }

        [Column("NUMERO")]
        public string Numero { get; set; }

        [Column("COMPLEMENTO")]
        public string Complemento { get; set; }

        [Column("CEP")]
        public string Cep { get; set; }

        [Column("BAIRRO")]
        public string Bairro { get; set; }

        [Column("MUNICIPIOID")]
        public int? MunicipioId { get; set; }

        [Column("DESCRICAOLOCAL")]
        public string DescricaoLocal { get; set; }

        [Column("ULTIMODIATRABALHADO")]
        public DateTime? UltimoDiaTrabalhado { get; set; }

        [Column("HOUVEAFASTAMENTO")]
        public int? HouveAfastamento { get; set; }

        public virtual AgenteCausador AgenteCausador { get; set; }

        /// <summary>
        /// Each holds many rows despite the singular names, and each is null on a new instance
        /// until assigned or loaded.
        /// </summary>
        public virtual ICollection<CATParteAtingida> CATParteAtingida { get; set; }

        public virtual ICollection<CATAgenteCausador> CATAgenteCausador { get; set; }

        public virtual ICollection<Atestado> Atestado { get; set; }

        [ForeignKey("TRABALHADORID")]
        public virtual Trabalhador Trabalhador { get; set; }

        public virtual Municipio Municipio { get; set; }

        public virtual Logradouro Logradouro { get; set; }

        public virtual TipoInscricao TipoInscricao { get; set; }

        public virtual Empresa Empresa { get; set; }
    }
}

namespace Drararel.VisualContab.DomainModel.FolhaPagamento.SST
{
    /// <summary>
    /// Join row from a CAT to one AgenteCausador. Unlike CATParteAtingida, it has no navigation
    /// back to CAT.
    /// </summary>
    [Table("CATAGENTECAUSADOR")]
    public class CATAgenteCausador
    {
        [Key, Column("CATAGENTECAUSADORID")]
        public int CATAgenteCausadorId { get; set; }

        [Column("CATID")]
        public int CatId { get; set; }

        [Column("AGENTECAUSADORID")]
        public int AgenteCausadorId { get; set; }

        public virtual AgenteCausador AgenteCausador { get; set; }
    }
}

namespace Drararel.VisualContab.DomainModel.FolhaPagamento.SST
{
    [Table("CATPARTEATINGIDA")]
    public class CATParteAtingida
    {
        [Key, Column("CATPARTEATINGIDAID")]
        public int CATParteAtingidaId { get; set; }

        [Column("CATID")]
        public int CatId { get; set; }

        [Column("PARTEATINGIDAID")]
        public int ParteAtingidaId { get; set; }

        [Column("LATERALIDADE")]
        public int? Lateralidade { get; set; }

        public virtual ParteAtingida ParteAtingida { get; set; }

        public virtual CAT CAT { get; set; }
    }
}

namespace Drararel.VisualContab.DomainModel.FolhaPagamento.SST
{
    /// <summary>
    /// Codigo is an int here, while TipoAcidente and AgenteNocivo keep Codigo as a string.
    /// </summary>
    [Table("PARTEATINGIDA")]
    public class ParteAtingida
    {
        [Key, Column("PARTEATINGIDAID")]
        public int ParteAtingidaId { get; set; }

        [Column("CODIGO")]
        public int Codigo { get; set; }

        [Column("DESCRICAO")]
        public string Descricao { get; set; }
    }
}

namespace Drararel.VisualContab.DomainModel.FolhaPagamento.SST
{
    /// <summary>
    /// CAT stores its value in a column of the same name, TIPOACIDENTEID.
    /// </summary>
    [Table("TIPOACIDENTE")]
    public class TipoAcidente
    {
        [Key, Column("TIPOACIDENTEID")]
        public int TipoAcidenteId { get; set; }
        [Column("CODIGO")]
        public string Codigo { get; set; }
        [Column("DESCRICAO")]
        public string Descricao { get; set; }
    }
}

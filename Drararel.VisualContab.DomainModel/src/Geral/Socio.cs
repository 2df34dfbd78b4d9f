/*
 * Maps a company's partner to the SOCIOS table for Entity Framework, with personal, address and
 * eSocial data held as nullable lookup ids beside their navigation properties. The three child
 * collections join on the EmpresaId and SocioId pair, so both values must be set before children
 * are loaded or saved. Municipio and Pais are each referenced twice, and each reference goes
 * through its own id column.
 */
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.Geral
{
    /// <summary>
    /// Partner of a company. EmpresaId and SocioId together identify the partner (the key is set in
    /// EntitiesContext); the child collections join on this pair, as they do for Funcionario.
    /// </summary>
    [Table("SOCIOS")]
    public class Socio
    {
        /// <summary>
        /// Together with SocioId, it is the foreign key that every child collection below joins on.
        /// </summary>
        [Column("EMPRESAID")]
        public int EmpresaId { get; set; }

        [Column("SOCIOID")]
        public int SocioId { get; set; }

        /// <summary>
        /// Stored worker id, the same number the partner has in Trabalhador.
        /// </summary>
        [Column("TRABALHADORID")]
        public int TrabalhadorIdBanco { get; set; }

        [Column("NOME")]
        public string Nome { get; set; }

        [Column("CPF")]
        public string CPF { get; set; }

        /// <summary>
        /// Unlike the other lookup ids, this one has no navigation property, so it is read only as
        /// a number.
        /// </summary>
        [Column("CAT_ESOCIALID")]
        public int? CategoriaESocialId { get; set; }

        [Column("SEXOID")]
        public int? SexoId { get; set; }
        [Column("ESTADOCIVILID")]
        public int? EstadoCivilId { get; set; }
        [Column("INSTRUCAOID")]
        public int? InstrucaoId { get; set; }
        [Column("LOGRADOUROID")]
        public int? LogradouroId { get; set; }
        [Column("MUNICIPIOID")]
        public int? MunicipioId { get; set; }
        [Column("LOCALNASCIMENTOID")]
        public int? LocalNascimentoId { get; set; }
        [Column("NACIONALIDADEID")]
        public int? NacionalidadeId { get; set; }
        [Column("PAISNASCIMENTOID")]
        public int? PaisNascimentoId { get; set; }
        [Column("FUNCAOID")]
        public int? FuncaoId { get; set; }
        [Column("PRELIMINARID")]
        public int? PreliminarId { get; set; }
        /// <summary>
        /// Nullable, so a partner can have no dismissal reason.
        /// </summary>
        [Column("DEMISSAOID")]
        public int? DemissaoId { get; set; }
        /// <summary>1 marks the partner who signs for the company (the Reinf R-1000 contact).</summary>
        [Column("ASSINATURA")]
        public int? Assinatura { get; set; }
        [Column("FONE")]
        public string Fone { get; set; }
        [Column("CELULAR")]
        public string Celular { get; set; }

        #region Referências
        public virtual Empresa Empresa { get; set; }
        public virtual Sexo Sexo { get; set; }
        public virtual EstadoCivil EstadoCivil { get; set; }
        public virtual Instrucao Instrucao { get; set; }
        public virtual Logradouro Logradouro { get; set; }
        public virtual Municipio Municipio { get; set; }
        /// <summary>
        /// This is the second Municipio reference, resolved by convention through LocalNascimentoId
        /// rather than MunicipioId, so the birthplace can differ from the address city.
        /// </summary>
        public virtual Municipio LocalNascimento { get; set; }
        public virtual Pais Nacionalidade { get; set; }
        /// <summary>
        /// This second Pais reference goes through PaisNascimentoId, so the nationality and the
        /// country of birth are stored apart.
        /// </summary>
        public virtual Pais PaisNascimento { get; set; }
        public virtual Funcao Funcao { get; set; }
        public virtual Preliminar Preliminar { get; set; }
        public virtual Demissao Demissao { get; set; }

        /// <summary>
        /// The pair is named in key order, and the same order is repeated on all three collections,
        /// so a change to the key must be made on each of them.
        /// </summary>
        [ForeignKey("EmpresaId, SocioId")]
        public virtual ICollection<Dependente> Dependente { get; set; }
        [ForeignKey("EmpresaId, SocioId")]
        public virtual ICollection<Retirada> Retiradas { get; set; }
        /// <summary>
        /// Leaves are Movimentacao rows of the partner, joined on the same pair.
        /// </summary>
        [ForeignKey("EmpresaId, SocioId")]
        public virtual ICollection<Movimentacao> Afastamentos { get; set; }
        #endregion
    }
}

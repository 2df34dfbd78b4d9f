/*
 * Maps the DEPARTAMENTOS table: an integer key set by the caller, a description capped at 40
 * characters, and an optional change timestamp.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.Domain.FolhaPagamento
{
    [Table("DEPARTAMENTOS")]
    public class Departamento
    {
        /// <summary>
        /// DatabaseGeneratedOption.None means the database does not produce this key, so
        /// DepartamentoId must be set before an insert.
        /// </summary>
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        [Column("DEPARTAMENTOID")]
        public int DepartamentoId { get; set; }
        
        [Column("DESCRICAO")]
        [MaxLength(40)]
        public string Descricao { get; set; }

        [Column("DATAALTERACAO")]
        public DateTime? DataAlteracao { get; set; }
    }
}

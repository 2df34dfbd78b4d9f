/*
 * Maps the FORMAPAGAMENTO table to a class with an integer key and a text description, with table
 * and column names set through data-annotation attributes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento
{
    [Table("FORMAPAGAMENTO")]
    public class FormaPagamento
    {
        [Key]
        [Column("FORMAPAGAMENTOID")]
        public int FormaPagamentoId { get; set; }

        [Column("DESCRICAO")]
        public String Descricao { get; set; }
        /// <summary>
        /// The empty public constructor lets instances be created without arguments.
        /// </summary>
        public FormaPagamento()
        {

        }
    }
}

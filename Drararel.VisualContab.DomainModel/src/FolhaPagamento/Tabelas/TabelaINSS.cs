/*
 * Entity mapped to TABELAINSS; Periodo alone is the key, so the table holds at most one Base and
 * Aliquota pair per period.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento.Tabelas;

[Table("TABELAINSS")]
public class TabelaINSS
{
    [Key]
    [Column("PERIODO")]
    public DateTime Periodo { get; set; }

    [Column("BASE")]
    public double Base { get; set; }

    [Column("ALIQUOTA")]
    public double Aliquota { get; set; }
}

/*
 * Entity mapped to TABELAIR and keyed only by Periodo, so each period holds a single Dependente
 * amount.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento.Tabelas;

[Table("TABELAIR")]
public class TabelaIR
{
    [Key]
    [Column("PERIODO")]
    public DateTime Periodo { get; set; }

    [Column("DEPENDENTE")]
    public double Dependente { get; set; }
}

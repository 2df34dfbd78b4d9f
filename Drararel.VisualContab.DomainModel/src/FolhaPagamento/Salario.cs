/*
 * Entity mapped to SALARIOS that holds one salary record per company, employee and period. It
 * stores the amount, salary type, payment form, function, weekly schedule and hours, journey
 * regime and type, a ReajusteSalarioId, and an optional reduction in days and percentage. The four
 * virtual navigations at the end pair with the id properties of the same names.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento;

[Table("SALARIOS")]
public class Salario
{
    /// <summary>
    /// No property has [Key], and none is named Id or SalarioId. The Order values 0, 1 and 2
    /// sequence the company, employee and period columns; no other column has an Order.
    /// </summary>
    [Column("EMPRESAID", Order = 0)]
    public int EmpresaId { get; set; }

    [Column("FUNCIONARIOID", Order = 1)]
    public int FuncionarioId { get; set; }

    [Column("PERIODO", Order = 2)]
    public DateTime Periodo { get; set; }

    [Column("TRABALHADORID")]
    public int TrabalhadorId { get; set; }

    /// <summary>
    /// Valor is a float, so it keeps about seven significant digits; for example, 1234567.89 is
    /// held as 1234567.875.
    /// </summary>
    [Column("VALOR")]
    public float Valor { get; set; }
    [Column("TIPOSALARIOID")]
    public int TipoSalarioId { get; set; }
    [Column("FORMAPAGAMENTOID")]
    public int FormaPagamentoId { get; set; }
    [Column("FUNCAOID")]
    public int FuncaoId { get; set; }
    [Column("DESCSALARIOVARIAVEL")]
    public string DescricaoSalarioVariavel { get; set; }
    [Column("HORARIOSEMANALID")]
    public int? HorarioSemanalId { get; set; }
    [Column("HORASSEMANAIS")]
    public double HorasSemanais { get; set; }
    [Column("TIPOREGIMEJORNADA")]
    public int? TipoRegimeJornada { get; set; }
    [Column("TIPOJORNADA")]
    public int? TipoJornada { get; set; }
    [Column("DESCRICAOJORNADA")]
    public string DescricaoJornada { get; set; }
    /// <summary>
    /// This id is non-nullable, so every salary row carries a ReajusteSalarioId, while DiasReducao
    /// and PorcentagemReducao below may be null.
    /// </summary>
    [Column("REAJUSTESALARIOID")]
    public int ReajusteSalarioId{ get; set; }
    [Column("DIASREDUCAO")]
    public int? DiasReducao { get; set; }
    [Column("PERCREDUCAO")]
    public double? PorcentagemReducao { get; set; }

    public virtual TipoSalario TipoSalario { get; set; }
    public virtual FormaPagamento FormaPagamento { get; set; }
    public virtual Funcao Funcao { get; set; }
    /// <summary>
    /// Of the four ids behind these navigations, only HorarioSemanalId is nullable, so
    /// HorarioSemanal is the one optional link.
    /// </summary>
    public virtual HorarioSemanal HorarioSemanal { get; set; }
}

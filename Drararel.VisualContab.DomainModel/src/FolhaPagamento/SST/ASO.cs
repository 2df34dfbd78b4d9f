/*
 * Entity mapped to ASO that records an ASO for an employee or Socio of a company. It stores the
 * ASO's date, its integer Tipo and Resultado codes, and the ids of an examining physician and a
 * responsible physician. Its ASOExame lines are reached through a collection navigation.
 */
using Drararel.VisualContab.Domain.FolhaPagamento;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento.SST;

[Table("ASO")]
public class ASO
{
    [Key]
    [Column("ASOID")]
    public int AsoId { get; set; }
    [Column("EMPRESAID")]
    public int EmpresaId { get; set; }
    [Column("FUNCIONARIOID")]
    public int? FuncionarioId { get; set; }
    [Column("SOCIOID")]
    public int? SocioId { get; set; }
    [Column("TIPO")]
    public int? Tipo { get; set; }
    [Column("DATAASO")]
    public DateTime DataAso { get; set; }
    [Column("MEDICOID")]
    public int? MedicoId { get; set; }
    [Column("MEDICORESPONSAVELID")]
    public int? MedicoResponsavelId { get; set; }
    [Column("RESULTADO")]
    public int? Resultado { get; set; }

    /// <summary>
    /// These are the exam lines belonging to this ASO; each ASOExame carries the matching AsoId.
    /// </summary>
    public virtual ICollection<ASOExame> ASOExames { get; set; }
    
    /// <summary>
    /// Separate ForeignKey attributes bind the two Medico navigations to MedicoId and
    /// MedicoResponsavelId, so EF does not confuse them. Both ids are nullable, so either physician
    /// may be absent.
    /// </summary>
    [ForeignKey("MedicoId")]
    public virtual Medico Medico { get; set; }
    [ForeignKey("MedicoResponsavelId")]
    public virtual Medico MedicoResponsavel { get; set; }

    [ForeignKey("TRABALHADORID")]
    public virtual Trabalhador Trabalhador { get; set; }
}

/*
 * Entity mapped to TIPOSALARIO that holds a salary type's description, with an optional eSocial
 * code stored in the column ESOCIAL.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento;

[Table("TIPOSALARIO")]
public class TipoSalario
{    
    [Key]
    [Column("TIPOSALARIOID")]
    public int TipoSalarioId { get; set; }
    [Column("DESCRICAO")]
    public string Descricao { get; set; }
    [Column("ESOCIAL")]
    public int? CodigoESocial { get; set; }
}

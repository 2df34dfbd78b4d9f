/*
 * Entity mapped to MEDICO that describes a physician referenced by ASO. It stores the name, an
 * OrgaoClasse code, the CRM, UF and CPF, keyed by MedicoId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento.SST;

[Table("MEDICO")]
public class Medico
{    
    [Key]
    [Column("MEDICOID")]
    public int MedicoId { get; set; }   
    [Column("NOME")]
    public string Nome { get; set; }
    [Column("ORGAOCLASSE")]
    public int OrgaoClasse { get; set; }
    [Column("CRM")]
    public string CRM { get; set; }
    [Column("UF")]
    public string UF { get; set; }
    [Column("CPF")]
    public string CPF { get; set; }
}

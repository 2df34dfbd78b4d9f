/*
 * Entity mapped to PLANOSAUDE that describes a health plan by its name, CNPJ and RegistroANS, with
 * MaxLength limits on each string for validation.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento;

[Table("PLANOSAUDE")]
public class PlanoSaude
{
    /// <summary>
    /// There is no [Key] attribute here; EF's naming convention takes PlanoSaudeId as the key
    /// because it is the class name followed by Id.
    /// </summary>
    [Column("PLANOSAUDEID")]
    public int PlanoSaudeId { get; set; }
    [MaxLength(150, ErrorMessage = "O campo Tipo deve ter no máximo 150 caracteres.")]
    [Column("NOME")]
    public string Nome { get; set; }
    [MaxLength(18, ErrorMessage = "O campo Tipo deve ter no máximo 18 caracteres.")]
    [Column("CNPJ")]
    public string CNPJ { get; set; }
    [MaxLength(6, ErrorMessage = "O campo Tipo deve ter no máximo 6 caracteres.")]
    [Column("REGISTROANS")]
    public string RegistroANS { get; set; }
}

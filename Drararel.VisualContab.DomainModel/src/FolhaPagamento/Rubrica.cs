/*
 * Entity mapped to RUBRICA that holds a name and a description, keyed by RubricaId; the
 * application assigns that id because the database does not generate it.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento;

[Table("RUBRICA")]
public class Rubrica
{
    [Key]
    [DatabaseGenerated(DatabaseGeneratedOption.None)]
    [Column("RUBRICAID")]
    public int RubricaId { get; set; }
    [Column("NOME")]
    public string Nome { get; set; }
    [Column("DESCRICAO")]
    public string Descricao { get; set; }
}

/*
 * Entity mapped to AGENTECAUSADOR that holds a cause agent's integer Codigo and Descricao,
 * together with an integer TabelaESocial, keyed by AgenteCausadorId.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.FolhaPagamento.SST;

[Table("AGENTECAUSADOR")]
public class AgenteCausador
{
    [Key]
    [Column("AGENTECAUSADORID")]
    public int AgenteCausadorId { get; set; }
    [Column("CODIGO")]
    public int Codigo { get; set; }
    [Column("DESCRICAO")]
    public string Descricao { get; set; }    
    [Column("TABELAESOCIAL")]
    public int TabelaESocial { get; set; }
}

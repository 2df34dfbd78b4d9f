/*
 * Maps ACESSOEMPRESA rows, each pairing a user id with a company id. The Usuario navigation leads
 * back to the owning user record.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Drararel.VisualContab.DomainModel.ControleAcesso {
    [Table("ACESSOEMPRESA")]
    public class AcessoEmpresa {
        [Column("USUARIOID", Order =0)]
        public int UsuarioId { get; set; }
        [Column("EMPRESAID", Order = 1)]
        public int EmpresaId { get; set; }

        public virtual Usuario Usuario { get; set; }
    }
}

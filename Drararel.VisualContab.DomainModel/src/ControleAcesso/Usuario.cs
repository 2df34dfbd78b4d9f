/*
 * Maps USUARIOS rows holding a name, a password and a company access setting. The user's
 * AcessoEmpresa rows are reachable through AcessoEmpresas.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Drararel.VisualContab.DomainModel.ControleAcesso {
    [Table("USUARIOS")]
    public class Usuario {

        [Key]
        [DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
        [Column("USUARIOID")]
        public int UsuarioId { get; set; }

        [Column("NOME")]
        public string? Nome { get; set; }
        [Column("SENHA")]
        public string? Senha { get; set; }

        [Column("CONTROLEACESSOEMPRESAS")]
        public int? ControleAcessoPorEmpresa { get; set; }
        public virtual List<AcessoEmpresa>? AcessoEmpresas { get; set; }

        /// <summary>
        /// Compares the Senha of the usuario argument, not of this instance, with senha using
        /// ordinal, case-sensitive string equality. A null Senha on the argument throws
        /// NullReferenceException before any comparison.
        /// </summary>
        public bool ValidarAcesso(Usuario usuario, string senha) {
            return (usuario.Senha.Equals(senha) ? true : false);
        }
    }
}

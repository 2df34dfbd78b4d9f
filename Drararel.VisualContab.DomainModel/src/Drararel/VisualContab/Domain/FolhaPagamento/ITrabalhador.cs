/*
 * Declares the data a worker implementation exposes: company and worker ids, personal and eSocial
 * identifiers, category, dismissal data and birth date.
 */
using System;

namespace Drararel.VisualContab.Domain.FolhaPagamento {
    public interface ITrabalhador {
        int EmpresaId { get; set; }
        int TrabalhadorId { get; set; }
        int TrabalhadorIdBanco { get; set; }
        string Nome { get; set; }
        string CPF { get; set; }
        string MatriculaESocial { get; set; }
        int? CategoriaESocialId { get; set; }
        /// <summary>
        /// GrauExposicao and Tipo are read-only through this interface, so implementers decide how
        /// those values are produced.
        /// </summary>
        int GrauExposicao { get; }
        string PisNis { get; set; }
        string Tipo { get; }
        int? Mensal { get; set; }
        DateTime? DataDemissao { get; set; }
        int? DemitidoId { get; set; }
        DateTime? DataNascimento { get; set; }
    }
}

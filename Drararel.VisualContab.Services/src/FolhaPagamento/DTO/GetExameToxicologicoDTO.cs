/*
 * Defines a flat exam record that carries both company and worker details, and a response type
 * that closes GetBaseDTO over that record rather than over a domain type.
 */
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.Services.Base;
using System;

namespace Drararel.VisualContab.Services.FolhaPagamento.DTO
{
    public class ExameToxicologicoDTO
    {
        public int ExameToxicologicoId { get; set; }
        public int EmpresaId { get; set; }
        /// <summary>
        /// FuncionarioId and SocioId are both nullable while TrabalhadorId is required; nothing
        /// here enforces which of the two is set.
        /// </summary>
        public int? FuncionarioId { get; set; }
        public int? SocioId { get; set; }
        public int TrabalhadorId { get; set; }
        public string NomeTrabalhador { get; set; }
        public DateTime DataExame { get; set; }
        public string CnpjLaboratorio { get; set; }
        public string CodigoSequencialExame { get; set; }

        public DateTime? DataDemissao { get; set; }
        public string? TipoTrabalhador { get; set; }

        /// <summary>
        /// Optional company text, kept separate from the numeric EmpresaId.
        /// </summary>
        public string? Empresa { get; set; }
    }

    public class GetExameToxicologicoDTO : GetBaseDTO<ExameToxicologicoDTO>
    {
    }
}

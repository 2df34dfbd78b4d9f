/*
 * Declares a two-field department record and a response type that closes GetBaseDTO over the
 * Departamento domain type, not over DepartamentoDTO.
 */
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.Services.Base;

namespace Drararel.VisualContab.Services.FolhaPagamento.DTO
{
    public class DepartamentoDTO
    {
        public int DepartamentoId { get; set; }
        public string Descricao { get; set; }
    }
    public class GetDepartamentoResponseDTO : GetBaseDTO<Departamento>
    {
    }
}

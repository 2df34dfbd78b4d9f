/*
 * Paged response type that sets GetBaseDTO's item type to EmpresaDTO.
 */
using Drararel.VisualContab.Services.Base;

namespace Drararel.VisualContab.Services.Geral.DTO
{
    public class GetEmpresaResponseDTO : GetBaseDTO<EmpresaDTO>
    {
    }
}

/*
 * Paged response type that sets GetBaseDTO's item type to ContadorDTO.
 */
using Drararel.VisualContab.Services.Base;

namespace Drararel.VisualContab.Services.Geral.DTO
{
    public class GetContadorResponseDTO : GetBaseDTO<ContadorDTO>
    {
    }
}

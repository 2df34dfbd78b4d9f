/*
 * Paged response type for unit-of-measure lists, reusing GetBaseDTO with UnidadeMedidaDTO items.
 */
using Drararel.VisualContab.Services.Base;

namespace Drararel.VisualContab.Services.EscritaFiscal.DTO
{
    public class GetUnidadeMedidaResponseDTO : GetBaseDTO<UnidadeMedidaDTO>
    {
        public GetUnidadeMedidaResponseDTO() { }
    }
}

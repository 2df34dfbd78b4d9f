/*
 * Paged response type that sets GetBaseDTO's item type to ClienteFornecedorDTO.
 */
using Drararel.VisualContab.Services.Base;

namespace Drararel.VisualContab.Services.Geral.DTO
{
    public class GetClienteFornecedorResponseDTO : GetBaseDTO<ClienteFornecedorDTO>
    {
    }
}

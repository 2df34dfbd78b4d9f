/*
 * Specializes the generic GetBaseDTO response for ContabilDTO items and adds no members.
 */
using Drararel.VisualContab.Services.Base;

namespace Drararel.VisualContab.Services.EscritaFiscal.DTO
{
    public class GetContabilResponseDTO: GetBaseDTO<ContabilDTO>
    {
        public GetContabilResponseDTO() { }
    }
}

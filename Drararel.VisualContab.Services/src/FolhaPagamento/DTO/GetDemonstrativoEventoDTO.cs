/*
 * Closes the generic GetBaseDTO over DemonstrativoEventoDTO, adding no members of its own.
 */
using Drararel.VisualContab.Services.Base;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;

namespace Drararel.VisualContab.Services.FolhaPagamento.DTO
{
    public class GetDemonstrativoEventoDTO : GetBaseDTO<DemonstrativoEventoDTO>
    {
    }
}

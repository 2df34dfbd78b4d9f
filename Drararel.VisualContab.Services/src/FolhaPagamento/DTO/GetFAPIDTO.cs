/*
 * Closes GetBaseDTO over FAPI from the Domain namespace, adding no members.
 */
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.Services.Base;

namespace Drararel.VisualContab.Services.FolhaPagamento.DTO
{
    public class GetFAPIDTO : GetBaseDTO<FAPI>
    {
    }
}

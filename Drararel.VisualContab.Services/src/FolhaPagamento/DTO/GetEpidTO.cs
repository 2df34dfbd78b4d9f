/*
 * Closes GetBaseDTO over EPI, taken from the Domain namespace, adding no members.
 */
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.Services.Base;

namespace Drararel.VisualContab.Services.FolhaPagamento.DTO
{
    public class GetEpiDTO : GetBaseDTO<EPI>
    {
    }
}

/*
 * Closes GetBaseDTO over the Feriado domain type, adding no members.
 */
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.Services.Base;

namespace Drararel.VisualContab.Services.FolhaPagamento.DTO
{
    public class GetFeriadoDTO : GetBaseDTO<Feriado>
    {
    }
}

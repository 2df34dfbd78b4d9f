/*
 * Closes GetBaseDTO over the Particularidade domain type, adding no members of its own.
 */
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.Services.Base;

namespace Drararel.VisualContab.Services.FolhaPagamento.DTO
{
    public class GetParticularidadeDTO : GetBaseDTO<Particularidade>
    {
    }
}

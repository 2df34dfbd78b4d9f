/*
 * Closes GetBaseDTO over Medico from the SST namespace, adding no members.
 */
using Drararel.VisualContab.DomainModel.FolhaPagamento.SST;
using Drararel.VisualContab.Services.Base;

namespace Drararel.VisualContab.Services.FolhaPagamento.DTO
{
    public class GetMedicoDTO : GetBaseDTO<Medico>
    {
    }
}

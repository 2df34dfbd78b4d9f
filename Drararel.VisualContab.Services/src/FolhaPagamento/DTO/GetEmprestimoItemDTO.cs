/*
 * Closes GetBaseDTO over the EmprestimoItem domain type, adding no members of its own.
 */
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.Services.Base;

namespace Drararel.VisualContab.Services.FolhaPagamento.DTO
{
    public class GetEmprestimoItemDTO : GetBaseDTO<EmprestimoItem>
    {
    }
}

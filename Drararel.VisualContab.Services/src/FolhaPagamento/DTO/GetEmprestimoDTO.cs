/*
 * Closes GetBaseDTO over the Emprestimo domain type, adding no members of its own.
 */
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.Services.Base;

namespace Drararel.VisualContab.Services.FolhaPagamento.DTO
{
    public class GetEmprestimoDTO : GetBaseDTO<Emprestimo>
    {
    }
}

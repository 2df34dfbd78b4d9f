/*
 * Adds nothing to GetBaseDTO<CBO> and only fixes its generic type to CBO.
 */
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.Services.Base;

namespace Drararel.VisualContab.Services.FolhaPagamento.DTO;
public class GetCboDTO : GetBaseDTO<CBO>
{
}

using Drararel.VisualContab.DomainModel.EscritaFiscal;
using Drararel.VisualContab.Services.EscritaFiscal.DTO;

namespace Drararel.VisualContab.Services.EscritaFiscal
{
    public interface IUnidadeMedidaService
    {
        GetUnidadeMedidaResponseDTO Get(UnidadeMedida pesquisa, int? page, int? pageSize, string typeSort = "asc", string sort = "");

        /// <summary>
        /// Obtém um UnidadeMedida apartir do Id
        /// </summary>
        /// <param name="Id">Id do UnidadeMedida</param>
        /// <returns>Retorna um UnidadeMedida</returns>
        UnidadeMedida GetById(string id);

        /// <summary>
        /// Método responsável por criar um novo UnidadeMedida
        /// </summary>
        /// <param name="unidadeMedida">UnidadeMedida com os campos necessários para cadastro</param>
        /// <returns>UnidadeMedida criado</returns>
        UnidadeMedida Create(UnidadeMedida unidadeMedida);

        /// <summary>
        /// Método responsável por atualizar um UnidadeMedida
        /// </summary>
        /// <param name="unidadeMedida">UnidadeMedida com os campos necessários para alteração</param>
        /// <returns>Nenhum</returns>
        void Update(UnidadeMedida unidadeMedida);

        /// <summary>
        /// Método responsável por remover um UnidadeMedida
        /// </summary>
        /// <param name="id">Id do UnidadeMedida a ser removido</param>
        void Remove(string id);
    }
}

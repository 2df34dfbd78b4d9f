using Drararel.VisualContab.DomainModel.EscritaFiscal;
using Drararel.VisualContab.Services.EscritaFiscal.DTO;

namespace Drararel.VisualContab.Services.EscritaFiscal
{
    public interface IContabilService
    {
        /// <summary>
        /// Unlike IBaseService, this has no incluiDemitidos and no validation dictionary.
        /// </summary>
        GetContabilResponseDTO Get(Contabil pesquisa, int? page, int? pageSize, string typeSort = "asc", string sort = "");

        /// <summary>
        /// Obtém um Contabil apartir do Id
        /// </summary>
        /// <param name="Id">Id do Contabil</param>
        /// <returns>Retorna um Contabil</returns>
        Contabil GetById(int id);

        /// <summary>
        /// Método responsável por criar um novo Contabil
        /// </summary>
        /// <param name="contabil">Contabil com os campos necessários para cadastro</param>
        /// <returns>Contabil criado</returns>
        Contabil Create(Contabil contabil);

        /// <summary>
        /// Método responsável por atualizar um Contabil
        /// </summary>
        /// <param name="contabil">Contabil com os campos necessários para alteração</param>
        /// <returns>Nenhum</returns>
        void Update(Contabil contabil);

        /// <summary>
        /// Método responsável por remover um Contabil
        /// </summary>
        /// <param name="id">Id do Contabil a ser removido</param>
        void Remove(int id);
    }
}

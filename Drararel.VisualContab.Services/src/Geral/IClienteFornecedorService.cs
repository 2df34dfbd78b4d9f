using Drararel.VisualContab.DomainModel.EscritaFiscal;
using Drararel.VisualContab.Services.Geral.DTO;

namespace Drararel.VisualContab.Services.Geral
{
    /// <summary>
    /// Classe contendo as regras de negócio para o módulo ClienteFornecedor.
    /// </summary>
    public interface IClienteFornecedorService
    {
        /// <summary>
        /// Returns a paged response DTO rather than a bare list.
        /// </summary>
        GetClienteFornecedorResponseDTO Get(ClienteFornecedor clienteFornecedor, int? page, int? pageSize, string typeSort = "asc", string sort = "");

        /// <summary>
        /// Obtém um ClienteFornecedor apartir do Id
        /// </summary>
        /// <param name="id">Id do clienteFornecedor</param>
        /// <returns>Retorna um ClienteFornecedor</returns>
        ClienteFornecedor GetById(int id);

        /// <summary>
        /// Método responsável por criar um novo ClienteFornecedor
        /// </summary>
        /// <param name="clienteFornecedor">ClienteFornecedor com os campos necessários para cadastro</param>
        /// <returns>ClienteFornecedor criado</returns>
        ClienteFornecedor Create(ClienteFornecedor clienteFornecedor);

        /// <summary>
        /// Método responsável por atualizar um ClienteFornecedor
        /// </summary>
        /// <param name="clienteFornecedor">ClienteFornecedor com os campos necessários para alteração</param>
        /// <returns>Nenhum</returns>
        void Update(ClienteFornecedor clienteFornecedor);

        /// <summary>
        /// Método responsável por remover um ClienteFornecedor
        /// </summary>
        /// <param name="id">Id do ClienteFornecedor a ser removido</param>
        void Remove(int id);
    }
}

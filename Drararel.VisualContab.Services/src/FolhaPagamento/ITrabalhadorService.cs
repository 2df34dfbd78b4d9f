using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.Service.Validate;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;
using Microsoft.AspNetCore.Http;

namespace Drararel.VisualContab.Services.FolhaPagamento;
/// <summary>
/// Worker register contract, with the same shape as IBaseService plus image handling.
/// </summary>
public interface ITrabalhadorService
{
    GetTrabalhadorResponseDTO Get(Trabalhador pesquisa, int? page, int? pageSize, string typeSort = "asc", string sort = "");

    /// <summary>
    /// Retorna o objeto Trabalhador informado pelo parâmetro Id
    /// </summary>
    /// <param name="id">Id do Trabalhador</param>
    Trabalhador GetById(int id);

    /// <summary>
    /// Insere uma novo objeto Trabalhador no repositório
    /// </summary>
    /// <param name="objeto">Novo objeto Trabalhador</param>
    /// <returns>Tupla contendo o resultado da validação e o objeto inserido</returns>
    Tuple<bool, Trabalhador> Create(Trabalhador objeto);

    /// <summary>
    /// Altera um objeto Trabalhador existente no repositório
    /// </summary>
    /// <param name="objeto">Objeto Trabalhador a ser alterado</param>
    /// <returns>Tupla contendo o resultado da validação e o objeto alterado</returns>
    Tuple<bool, Trabalhador> Update(Trabalhador objeto);

    /// <summary>
    /// Apaga um objeto Trabalhador no repositório utilizando o Id como parâmetro
    /// </summary>
    /// <param name="id">Id do objeto Trabalhador a ser apagado</param>
    void Delete(int id);

    /// <summary>
    /// Retorna o próximo Id para inclusão de um novo registro Trabalhador
    /// </summary>
    /// <returns>Novo Id</returns>
    int NewId();

    IValidationDictionary GetErrors();

    /// <summary>
    /// Returns false when the image is not stored.
    /// </summary>
    bool UpdateImagem(int id, IFormFile imagem);
    /// <summary>
    /// Returns the stored image as a string.
    /// </summary>
    string GetImagem(int id);
}

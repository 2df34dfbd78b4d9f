using Drararel.VisualContab.Service.Validate;

namespace Drararel.VisualContab.Services.Base
{
    /// <summary>
    /// Generic CRUD contract. T is the entity, and DTO is the paged result that also carries print
    /// parameters into Report.
    /// </summary>
    public interface IBaseService<T, DTO>
    {
        /// <summary>
        /// Retorna o objeto informado pelo parâmetro Id
        /// </summary>
        /// <param name="id">Id da entidade</param>
        T GetById(int id);

        /// <summary>
        /// Retorna o objeto que corresponde ao objeto utilizado como filtro. Os filtros podem ser nulos e, são recebidos os parametros de paginação.
        /// </summary>
        /// <param name="pesquisaObj">Objeto utilizado como filtro de pesquisa</param>
        /// <param name="page">Parametro de paginação informando o Índice da página</param>
        /// <param name="pageSize">Parametro de paginação informando o tamanho da página</param>
        /// <param name="typeSort">Parametro informando a direção na qual deve ser ordenado (Ascendente ou Descendente)</param>
        /// <param name="sort">Parametro informando a propriedade que deve ser ordenado</param>
        DTO Get(T pesquisaObj, int? page, int? pageSize, string typeSort = "asc", string sort = "", bool incluiDemitidos = false);

        /// <summary>
        /// Insere um novo objeto no repositório
        /// </summary>
        /// <param name="objeto">Novo objeto</param>
        /// <returns>Tupla contendo o resultado da validação e o objeto inserido</returns>
        Tuple<bool, T> Create(T objeto);

        /// <summary>
        /// Altera um objeto existente no repositório
        /// </summary>
        /// <param name="objeto">Objeto a ser alterado</param>
        /// <returns>Tupla contendo o resultado da validação e o objeto alterado</returns>
        Tuple<bool, T> Update(T objeto);

        /// <summary>
        /// Apaga um objeto no repositório utilizando o Id como parâmetro
        /// </summary>
        /// <param name="id">Id do objeto a ser apagado</param>
        void Delete(int id);

        /// <summary>
        /// Retorna o próximo Id para inclusão de um novo registro
        /// </summary>
        /// <returns>Novo Id</returns>
        int NewId();

        /// <summary>
        /// Holds the errors from the last Validate, Create or Update call.
        /// </summary>
        IValidationDictionary GetErrors();

        /// <summary>
        /// update tells the check whether it runs for an edit or for a new record.
        /// </summary>
        bool Validate(T objeto, bool update);

        /// <summary>
        /// Retorna o relatório informado em memoria
        /// </summary>
        /// <param name="data">Objeto DTO contendo os parametros de impressão</param>
        /// <returns>Retorna um aquivo em Memory Stream para impressão</returns>
        MemoryStream Report(DTO data);
    }
}

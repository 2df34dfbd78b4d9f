using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.Service.Validate;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;

namespace Drararel.VisualContab.Services.FolhaPagamento;
public interface IExameToxicologicoService
{
    /// <summary>
    /// Unlike the other Get methods, incluiDemitido comes before the paging arguments and may be
    /// null.
    /// </summary>
    GetExameToxicologicoDTO Get(ExameToxicologicoDTO pesquisaExameToxicologico, bool? incluiDemitido, int? page, int? pageSize, string typeSort = "asc", string sort = "");

    /// <summary>
    /// Retorna o objeto ExameToxicologico informado pelo parâmetro Id
    /// </summary>
    /// <param name="id">Id do ExameToxicologico</param>
    ExameToxicologico GetById(int id);

    /// <summary>
    /// Insere uma novo objeto ExameToxicologico no repositório
    /// </summary>
    /// <param name="objeto">Novo objeto ExameToxicologico</param>
    /// <returns>Tupla contendo o resultado da validação e o objeto inserido</returns>
    Tuple<bool, ExameToxicologico> Create(ExameToxicologico objeto);

    /// <summary>
    /// Altera um objeto ExameToxicologico existente no repositório
    /// </summary>
    /// <param name="objeto">Objeto ExameToxicologico a ser alterado</param>
    /// <returns>Tupla contendo o resultado da validação e o objeto alterado</returns>
    Tuple<bool, ExameToxicologico> Update(ExameToxicologico objeto);

    /// <summary>
    /// Apaga um objeto ExameToxicologico no repositório utilizando o Id como parâmetro
    /// </summary>
    /// <param name="id">Id do objeto ExameToxicologico a ser apagado</param>
    void Delete(int id);

    /// <summary>
    /// Retorna o próximo Id para inclusão de um novo registro de ExameToxicologico
    /// </summary>
    /// <returns>Novo Id</returns>
    int NewId();

    /// <summary>
    /// Read after a Create or Update whose Item1 is false.
    /// </summary>
    IValidationDictionary GetErrors();
}

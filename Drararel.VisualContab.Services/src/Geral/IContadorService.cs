using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.Service.Validate;
using Drararel.VisualContab.Services.Geral.DTO;

namespace Drararel.VisualContab.Services.Geral
{
    public interface IContadorService
    {
        /// <summary>
        /// The parameter name says Departamento, but it filters Contador records.
        /// </summary>
        GetContadorResponseDTO Get(Contador pesquisaDepartamento, int? page, int? pageSize, string typeSort = "asc", string sort = "");

        /// <summary>
        /// Unpaged counterpart of Get.
        /// </summary>
        List<Contador> GetList(Contador objeto);

        Task<List<Contador>> GetListAsync(Contador objeto);

        /// <summary>
        /// Retorna o objeto Contador informado pelo parâmetro Id
        /// </summary>
        /// <param name="id">Id do Contador</param>
        Contador GetById(int id);

        /// <summary>
        /// Insere uma novo objeto Contador no repositório
        /// </summary>
        /// <param name="objeto">Novo objeto Contador</param>
        /// <returns>Tupla contendo o resultado da validação e o objeto inserido</returns>
        Tuple<bool, Contador> Create(Contador objeto);

        /// <summary>
        /// Altera um objeto Contador existente no repositório
        /// </summary>
        /// <param name="objeto">Objeto Contador a ser alterado</param>
        /// <returns>Tupla contendo o resultado da validação e o objeto alterado</returns>
        Tuple<bool, Contador> Update(Contador objeto);

        /// <summary>
        /// Apaga um objeto Contador no repositório utilizando o Id como parâmetro
        /// </summary>
        /// <param name="id">Id do objeto Contador a ser apagado</param>
        void Delete(int id);

        /// <summary>
        /// Retorna o próximo Id para inclusão de um novo registro Contador
        /// </summary>
        /// <returns>Novo Id</returns>
        int NewId();

        /// <summary>
        /// Read after a Create or Update whose Item1 is false.
        /// </summary>
        IValidationDictionary GetErrors();
    }
}

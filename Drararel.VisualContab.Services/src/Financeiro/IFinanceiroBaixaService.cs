using Drararel.VisualContab.Domain.Financeiro;
using Drararel.VisualContab.Service.Validate;

namespace Drararel.VisualContab.Services.Financeiro
{
    /// <summary>
    /// Settlements belong to a Financeiro record. Create and Update return false when validation
    /// fails, and the details come from GetErrors.
    /// </summary>
    public interface IFinanceiroBaixaService
    {
        /// <summary>
        /// Retorna todas as Baixas que estão no Repositório
        /// </summary>
        List<FinanceiroBaixa> Get(FinanceiroBaixa pesquisaDTO, int? page, int? pageSize, string typeSort = "asc", string sort = "");

        /// <summary>
        /// Retorna as Baixas que estão no Repositório de um determinado Financeiro
        /// </summary>
        /// <param name="id">Id do Financeiro</param>
        List<FinanceiroBaixa> GetBaixasByFinanceiroId(int id);

        /// <summary>
        /// Método responsável por criar um novo FinanceiroBaixa
        /// </summary>
        /// <param name="financeiroBaixa">FinanceiroBaixa com os campos necessários para cadastro</param>
        /// <returns>FinanceiroBaixa criado</returns>
        bool Create(FinanceiroBaixa financeiroBaixa);

        /// <summary>
        /// Método responsável por atualizar um FinanceiroBaixa
        /// </summary>
        /// <param name="financeiroBaixa">FinanceiroBaixa com os campos necessários para alteração</param>
        bool Update(FinanceiroBaixa financeiroBaixa);

        /// <summary>
        /// Has no return value, unlike Create and Update.
        /// </summary>
        void Remove(int id);

        IValidationDictionary GetErrors();
    }
}

using Drararel.Framework.Core.Utils;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.DomainModel.Query;
using Drararel.VisualContab.Service.Validate;
using Drararel.VisualContab.Services.Geral.DTO;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Routing;
using System;

namespace Drararel.VisualContab.Services.Geral
{
    /// <summary>
    /// Contract for company maintenance. Create and Update report success in the first tuple item,
    /// and validation failures are read afterwards through GetErrors rather than thrown, so callers
    /// must check the flag before trusting the returned entity.
    /// </summary>
    public interface IEmpresaService
    {
        /// <summary>
        /// Pesquisa uma empresa pelo chave fornecida
        /// </summary>
        /// <param name="id">Código da chave para pesquisa</param>
        /// <returns>Objeto encontrato pela chave fornecida</returns>
        Empresa GetById(int id);

        /// <summary>
        /// Executa uma pesquisa dos dados fornecidos como parametro
        /// </summary>
        /// <param name="pesquisaEmpresa">Objeto de pesquisa</param>
        /// <param name="page">Pagina atual</param>
        /// <param name="pageSize">Tamanho da página</param>
        /// <param name="typeSort">Tipo de como os dados estão ordenados {asc, desc}</param>
        /// <param name="sort">Descrição da propriedade que os dados estão ordenado</param>
        /// <returns>Um DTO (Objeto de Transferencia) da classe GetEmpresaResponseDTO</returns>
        GetEmpresaResponseDTO Get(Empresa pesquisaEmpresa, int? page, int? pageSize, string typeSort = "asc", string sort = "");

        /// <summary>
        /// Popular as propriedades do <see cref="ViewDataDictionary" /> que são usados na visão.
        /// </summary>
        SelectList RetornarViewDataEmpresa();

        /// <summary>
        /// Cria uma nova entidade
        /// </summary>
        /// <param name="empresa">Entidade para ser criada</param>
        /// <returns>Uma tupla onde o primeiro valor informa se o objeto foi gravado e a segunda quem foi criado</returns>
        Tuple<bool, Empresa> Create(Empresa empresa);

        /// <summary>
        /// Atualiza os dados da entidade
        /// </summary>
        /// <param name="empresa">Entidade para atualização</param>
        /// <returns>Uma tupla onde o primeiro valor informa se o objeto foi salvo e o segundo valor é o objeto atualizado</returns>
        Tuple<bool, Empresa> Update(Empresa empresa);

        /// <summary>
        /// Retorna o proximo codigo para a frente de Empresa
        /// </summary>
        /// <returns>Retorna o valor sequencial do Id da entidade </returns>
        int NewId();

        /// <summary>
        /// Remove uma entidade
        /// </summary>
        /// <param name="id">Codigo da chave da entidade</param>
        void Remove(int id);

        /// <summary>
        /// Recupera os erros salvos em cache de validação realizadas entidade
        /// </summary>
        /// <returns>Retorna o objeto <see cref="ValidationDictionary"/> que possui a lista de erros manipulada pela camada de <see cref="Service"/></returns>
        IValidationDictionary GetErrors();
    }
}

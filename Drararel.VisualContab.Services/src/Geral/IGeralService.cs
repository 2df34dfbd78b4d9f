using Drararel.VisualContab.DomainModel.Geral;
using System;
using System.Collections.Generic;

namespace Drararel.VisualContab.Services.Geral
{
    /// <summary>
    /// Read-only lookups shared across modules. Several methods filter out MEI companies or
    /// companies without an enquadramento, so the lists differ from a plain company query.
    /// </summary>
    public interface IGeralService
    {
        /// <summary>
        /// Retorna a lista de empresas
        /// </summary>
        /// <returns></returns>
        IList<Empresa> GetAllEmpresa();

        /// <summary>
        /// Retorna uma empresa pelo ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Empresa GetEmpresaById(int id);

        /// <summary>
        /// Retorna uma empresa pelo ID e que o período esteja dentro de um enquadramento válido
        /// </summary>
        /// <param name="id"></param>
        /// <param name="periodo"></param>
        /// <returns></returns>
        Empresa GetEmpresaByIdEnquadramentoValido(int id, DateTime periodo);

        /// <summary>
        /// Retorna a listra de empresas com matriz/filiais que não são MEI, e com enquadramento e com eSocialService verdadeiro
        /// </summary>
        /// <returns></returns>
        IList<Empresa> GetListEmpresaESocial();

        /// <summary>
        /// Retorna a lista de empresas que não são MEI e com enquadramento
        /// </summary>
        /// <returns></returns>
        IList<Empresa> GetListEmpresaAtiva();

        /// <summary>
        /// Retorna a lista de empresa com matriz/filiais, a empresa dona pode não fazer parte da listagem caso ela seja MEI ou igual
        /// </summary>
        /// <param name="empresaId">Codigo da empresa</param>
        /// <returns></returns>
        IList<Empresa> GetListEmpresaMatrizFilial(int empresaId);

        /// <summary>
        /// Looks up a partner within a given company, so the same socioId can resolve differently
        /// under another empresaId.
        /// </summary>
        Socio GetSocioById(int empresaId, int socioId);

        /// <summary>
        /// Overload keyed by trabalhadorId alone, with no company to scope the search.
        /// </summary>
        Socio GetSocioById(int trabalhadorId);

        /// <summery>
        /// Retorna a lista de Sócios de acordo com o código de usuário logado
        /// </summery>
        /// <returns></returns>
        IList<Socio> GetAllSocioLookup();

        /// Retorna a lista de socios de acordo com os codigos informados e empresa
        /// </summary>
        /// <returns></returns>
        IList<Socio> GetAllSocioByEmpresaLookup(int empresaId);

        /// <summary>
        /// Retorna o objeto do sócio por id
        /// </summary>
        /// <returns></returns>
        Socio GetSocioLookup(int id);

        /// <summary>
        /// Retorna o objeto do escritório (Contém os dados preenchidos no cadastro da empresa que tem tributação MEI).
        /// </summary>
        /// <returns></returns>
        Escritorio GetEscritorio();

        /// <summary>
        /// Returns one municipality by its key.
        /// </summary>
        Municipio GetMunicipio(int id);

        /// <summary>
        /// Retorna o objeto do enquadramento por período e empresa
        /// </summary>
        /// <param name="empresaId"></param>
        /// <param name="periodo"></param>
        /// <returns></returns>
        IList<Enquadramento> GetEnquadramentoValido(int empresaId, DateTime periodo);

        /// <summary>
        /// Returns the closing record for a company in the given period.
        /// </summary>
        Fechamento GetFechamentoByEmpresaPeriodo(int empresaId, DateTime periodo);
    }
}

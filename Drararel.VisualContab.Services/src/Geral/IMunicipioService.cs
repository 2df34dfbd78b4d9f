using Drararel.Framework.Core.Utils;
using Drararel.VisualContab.DomainModel.Geral;
using System.Collections.Generic;

namespace Drararel.VisualContab.Services.Geral
{
    /// <summary>
    /// Contract for municipality lookups. ConsultarCep goes to an external web service, so it can
    /// fail or be slow where the other queries stay local.
    /// </summary>
    public interface IMunicipioService
    {
        /// <summary>
        /// Executa uma pesquisa dos dados fornecidos como parametro
        /// </summary>
        /// <returns></returns>
        List<Municipio> GetListMunicipio(Municipio municipio);

        /// <summary>
        /// Pesquisa um municipio pelo chave fornecida
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Municipio GetMunicipioById(int id);

        /// <summary>
        /// Consulta na web service com base no cep
        /// </summary>
        /// <param name="cep"></param>
        /// <returns>RetornoCep</returns>
        RetornoCep ConsultarCep(string cep);

        /// <summary>
        /// Lists municipalities for the given state code.
        /// </summary>
        List<Municipio> GetListMunicipioByUf(string uf);
    }
}

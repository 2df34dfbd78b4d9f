/*
 * Contract for municipality lookups: the full list or one UF's list, a single Municipio by id, and
 * CEP resolution into a RetornoCep.
 */
using Drararel.Framework.Core.Utils;
using Drararel.VisualContab.DomainModel.Geral;
using System.Collections.Generic;

namespace Drararel.VisualContab.Services.Geral
{
    public interface IMunicipioService
    {
        List<Municipio> GetListMunicipio(Municipio municipio);
        Municipio GetMunicipioById(int id);
        RetornoCep ConsultarCep(string cep);
        List<Municipio> GetListMunicipioByUf(string uf);
    }
}

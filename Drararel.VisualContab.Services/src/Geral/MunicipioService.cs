/*
 * Serves municipality lookups from a repository. The full list and each per-UF list are cached in
 * IMemoryCache for cacheAgeSeconds. A CEP is resolved through the ViaCep helper into an address
 * plus a local MunicipioId. Lookups by id and by CEP always go to the repository without the
 * cache.
 */
using Drararel.Framework.Core.Utils;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.Geral;
using Microsoft.Extensions.Caching.Memory;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Drararel.VisualContab.Services.Geral
{
    public class MunicipioService : IMunicipioService
    {
        private readonly IBaseRepository<Municipio> repository;
        private readonly IMemoryCache memoryCache;

        /// <summary>
        /// 86400 seconds is 24 hours, applied as an absolute expiry counted from when the entry is
        /// stored.
        /// </summary>
        public const int cacheAgeSeconds = 86400;
        public MunicipioService(IMemoryCache memoryCache, IBaseRepository<Municipio> repository)
        {
            this.memoryCache = memoryCache;
            this.repository = repository;
        }

        public List<Municipio> GetListMunicipio(Municipio municipio)
        {
            List<Municipio> retorno = null;
            // A cache hit returns the stored list instance itself, so every caller within the
            // expiry window shares one list.
            if (memoryCache.TryGetValue("ListaMunicipiosCache", out retorno))
                return retorno;

            retorno = repository.GetAll().ToList();
            memoryCache.Set("ListaMunicipiosCache", retorno, DateTime.UtcNow.AddSeconds(cacheAgeSeconds));

            return retorno;
        }
        public Municipio GetMunicipioById(int id)
        {
            return repository.Get(w => w.MunicipioId == id);
        }

        public RetornoCep ConsultarCep(string cep)
        {
            // The CEP passes through SomenteNumeros before the lookup.
            var retorno = ViaCep.ConsultarCep(cep.SomenteNumeros());
            // Names and UFs are compared upper-cased. A null locality or UF becomes an empty
            // string, and when nothing matches, MunicipioId is 0.
            var municipio = repository.Get(w => w.Nome.ToUpper().Equals((retorno.localidade ?? "").ToUpper()) && w.UF.ToUpper().Equals((retorno.uf ?? "").ToUpper()));
            var idMunicipio = municipio?.MunicipioId ?? 0;

            return new RetornoCep
            {
                Bairro = retorno.bairro,
                Cidade = retorno.localidade,
                Endereco = retorno.logradouro,
                Uf = retorno.uf,
                MunicipioId = idMunicipio
            };
        }

        public List<Municipio> GetListMunicipioByUf(string uf)
        {
            // Each UF gets its own key, such as "ListaMunicipiosCache_SP", kept apart from the
            // full-list key.
            var chaveCache = $"ListaMunicipiosCache_{uf}";
            List<Municipio> retorno = null;
            if (memoryCache.TryGetValue(chaveCache, out retorno))
                return retorno;

            retorno = repository.GetAll(w => w.UF.Equals(uf)).ToList();
            memoryCache.Set(chaveCache, retorno, DateTime.UtcNow.AddSeconds(cacheAgeSeconds));

            return retorno;
        }
    }
}

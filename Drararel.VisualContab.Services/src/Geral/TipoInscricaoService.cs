/*
 * Returns TipoInscricao records except id 0 from a day-long memory cache. Both overloads share one
 * cache key and load from the unit of work's repository on a miss. The filtered overload caches
 * the full list and filters it afterward, so a call with any tiposPermitidos also fills the cache
 * for the unfiltered overload.
 */
using Drararel.Framework.Core.Extensions;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.Geral;
using Microsoft.Extensions.Caching.Memory;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Drararel.VisualContab.Services.Geral
{
    public class TipoInscricaoService : ITipoInscricaoService
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IMemoryCache memoryCache;

        public const int cacheAgeSeconds = 86400;
        public TipoInscricaoService(IUnitOfWork unitOfWork, IMemoryCache memoryCache)
        {
            this.unitOfWork = unitOfWork;
            this.memoryCache = memoryCache;
        }

        public List<TipoInscricao> GetListTipoInscricao()
        {
            List<TipoInscricao> retorno = null;
            if (memoryCache.TryGetValue("ListaTipoInscricaoCache", out retorno))
                return retorno;

            retorno = unitOfWork.TipoInscricaoRepository.GetAll(w => w.TipoInscricaoId != 0).ToList();
            memoryCache.Set("ListaTipoInscricaoCache", retorno, DateTime.UtcNow.AddSeconds(cacheAgeSeconds));

            return retorno;
        }

        public List<TipoInscricao> GetListTipoInscricao(int[] tiposPermitidos)
        {
            List<TipoInscricao> retorno = null;
            if (memoryCache.TryGetValue("ListaTipoInscricaoCache", out retorno))
            {
                // ToList builds a new list, so the cached full list is never narrowed. Only
                // records whose TipoInscricaoId passes In against tiposPermitidos are kept.
                retorno = retorno.Where(s => s.TipoInscricaoId.In(tiposPermitidos)).ToList();
                return retorno;
            }

            retorno = unitOfWork.TipoInscricaoRepository.GetAll(w => w.TipoInscricaoId != 0).ToList();
            memoryCache.Set("ListaTipoInscricaoCache", retorno, DateTime.UtcNow.AddSeconds(cacheAgeSeconds));

            retorno = retorno.Where(s => s.TipoInscricaoId.In(tiposPermitidos)).ToList();
            return retorno;
        }
    }
}

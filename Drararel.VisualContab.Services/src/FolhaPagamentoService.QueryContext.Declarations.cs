using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Microsoft.Extensions.Caching.Memory;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

// Declarations that FolhaPagamentoService.QueryContext.cs calls and that no other part of the system defines.
// They carry only the members that file uses; no registration, controller or desk reaches these
// methods, so nothing here runs.
namespace Drararel.VisualContab.Services
{
    public partial class FolhaPagamentoService
    {
        /// <summary>
        /// Command and query runner used by the intern inserts and the statement queries. No
        /// constructor sets it.
        /// </summary>
        private readonly IFolhaQueryContext _context;

        /// <summary>
        /// Cache of the employees affected by the intern inserts, keyed by competência. No
        /// constructor sets it.
        /// </summary>
        private readonly IMemoryCache _cache;
    }

    /// <summary>
    /// Runs a command or query type against a criteria object.
    /// </summary>
    public interface IFolhaQueryContext
    {
        Task ExecuteAsync<TCommand>(object criteria);
        Task<IEnumerable<TResult>> QueryAsync<TQuery, TResult>(object criteria);
        IEnumerable<TResult> Query<TQuery, TResult>(object criteria, Func<IQueryable<TResult>, IQueryable<TResult>> include) where TResult : class;
        IEnumerable<T> QueryAll<T>();
    }

    /// <summary>Competência the intern inserts run for.</summary>
    public class CompetenciaCriteria
    {
        public int CompetenciaId { get; set; }
    }

    /// <summary>Filter of the statement queries.</summary>
    public class FiltroDemonstrativoCriteria { }

    /// <summary>Statement line read by the statement-by-type queries.</summary>
    public class DemonstrativoEventoTipo
    {
        public Evento Evento { get; set; }
        public object EventoTipo { get; set; }
    }

    public class DemonstrativoTipoLink { }

    public static class FuncionarioTipoConstantes
    {
        public const int ZERO_FUNCIONARIOS_ENCONTRADOS = 0;
    }

    /// <summary>Employee row returned by the intern queries.</summary>
    public class Estagiario
    {
        public int EmpresaId { get; set; }
        public int FuncionarioId { get; set; }
        public string Nome { get; set; }
    }

    public class ColocacaoEstagio : Estagiario { }
    public class EstagiarioDsp : Estagiario { }

    // Command and query types, named by the calls.
    public class InserirEventosEstagiariasCommand { }
    public class InserirEventosColocacoesEstagiosCommand { }
    public class InserirEventosEstagiariasDspCommand { }
    public class ObterEstagiariosQuery { }
    public class ObterEstagiariosColocacoesQuery { }
    public class ObterEstagiariosDspQuery { }
    public class ObterDemonstrativo { }
    public class ObterDemonstrativoDecimoTerceiro { }
    public class ObterDemonstrativoFerias { }
    public class ObterDemonstrativoDecimoTerceiroIndireto { }
    public class ObterDemonstrativoVencimentoQuery { }
    public class ObterDemonstrativoVencimentoDecimoTerceiroQuery { }
    public class ObterDemonstrativoVencimentoFeriasQuery { }
    public class ObterDemonstrativoDescontoQuery { }
    public class ObterDemonstrativoEncargoQuery { }
    public class ObterDemonstrativoBeneficioQuery { }
    public class ObterDemonstrativoInformativoQuery { }
    public class ObterDemonstrativoContabilQuery { }
    public class ObterDemonstrativoSolicitante { }
    public class ObterDemonstrativoDetalhamento { }
}

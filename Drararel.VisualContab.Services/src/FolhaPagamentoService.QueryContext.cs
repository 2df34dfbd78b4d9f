/*
 * Runs database commands that insert payroll events for a competência and reads back query
 * results, keeping a name list per competência in the memory cache. Each insert method awaits a
 * command on _context and then queries related rows. It copies the EmpresaId, FuncionarioId and
 * Nome of each row into a new Funcionario list and stores that list in _cache under
 * competenciaCriteria.CompetenciaId. All three insert methods use that same cache key, so the last
 * one to store a list for a competência replaces any earlier entry. The query methods hand a
 * criteria object and an eager-loading expression to _context.Query.
 */
using AutoMapper;
using Drararel.Framework.Core.Domain.Query;
using Drararel.Framework.Core.Extensions;
using Drararel.VisualContab.DataAccess;
using Drararel.VisualContab.DataAccess.FolhaPagamento;
using Drararel.VisualContab.Domain.FolhaPagamento.Criteria;
using Drararel.VisualContab.Domain.FolhaPagamento.ViewModels;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.Services.Csv;
using Drararel.VisualContab.Services.Csv.Services;
using Drararel.VisualContab.Services.FolhaPagamento.Mappers;
using DraraRel.VisualContab.Services.Exceptions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Drararel.VisualContab.Domain.FolhaPagamento.Models;
using FastReport;
using FastReport.Export.PdfSimple;
using Microsoft.Extensions.Caching.Memory;
using Drararel.VisualContab.Domain.FolhaPagamento.Resources;

namespace Drararel.VisualContab.Services
{
    public partial class FolhaPagamentoService : IFolhaPagamentoService
    {
        /// <summary>
        /// Builds a new FastReport Report and loads its definition from the given name. The caller
        /// receives the Report and owns it, including disposing it after preparing or exporting.
        /// </summary>
        public Report LoadReport(string name)
        {
            Report report = new Report();
            report.Load(name);
            return report;
        }

        /// <summary>
        /// Inserts intern events for the competência and then caches the affected interns as
        /// Funcionario entries, so the cached list reflects this run rather than any earlier one.
        /// </summary>
        public async Task InserirEventosEstagiariosAsync(CompetenciaCriteria competenciaCriteria)
        {
            IList<Funcionario> funcionarios = new List<Funcionario>();
            // The command is awaited before the query starts, so the query runs only after the
            // insert step has finished.
            await _context.ExecuteAsync<InserirEventosEstagiariasCommand>(competenciaCriteria);

            IEnumerable<Estagiario> estagiarios = await _context.QueryAsync<ObterEstagiariosQuery, Estagiario>(competenciaCriteria);

            // When the row count equals the constant, the method returns before touching the
            // cache, so any list already cached under this CompetenciaId stays in place.
            if (estagiarios.Count() == FuncionarioTipoConstantes.ZERO_FUNCIONARIOS_ENCONTRADOS)
                return;

            // PLINQ runs the lambda on several threads and List<T> is not thread-safe, so every
            // Add is done under a lock on the list. The order of the cached entries therefore need
            // not match the query order.
            estagiarios.AsParallel().ForAll(item =>
            {
                lock (funcionarios)
                {
                    funcionarios.Add(new Funcionario() { EmpresaId = item.EmpresaId, FuncionarioId = item.FuncionarioId, Nome = item.Nome });
                }
            });

            // Size 1 makes each entry count as one unit when the cache has a SizeLimit. A
            // MemoryCache with a SizeLimit rejects entries that have no size. The 30-minute
            // sliding window restarts on each read, so a list read every few minutes stays cached.
            _cache.Set(competenciaCriteria.CompetenciaId, funcionarios, 
                new MemoryCacheEntryOptions().SetSize(1).SetSlidingExpiration(TimeSpan.FromMinutes(30)));
        }

        /// <summary>
        /// Same flow as InserirEventosEstagiariosAsync, but for internship placements. It uses its
        /// own command and query and writes to the same cache key, so it replaces a list cached by
        /// the intern variants for that competência.
        /// </summary>
        public async Task InserirEventosColocacoesEstagiosAsync(CompetenciaCriteria competenciaCriteria)
        {
            IList<Funcionario> funcionarios = new List<Funcionario>();
           
            await _context.ExecuteAsync<InserirEventosColocacoesEstagiosCommand>(competenciaCriteria);

            IEnumerable<ColocacaoEstagio> colocacoesEstagios = await _context.QueryAsync<ObterEstagiariosColocacoesQuery, ColocacaoEstagio>(competenciaCriteria);

            if (colocacoesEstagios.Count() == FuncionarioTipoConstantes.ZERO_FUNCIONARIOS_ENCONTRADOS)
                return;

            colocacoesEstagios.AsParallel().ForAll(item =>
            {
                lock (funcionarios)
                {
                    funcionarios.Add(new Funcionario() { EmpresaId = item.EmpresaId, FuncionarioId = item.FuncionarioId, Nome = item.Nome });
                }
            });

            _cache.Set(competenciaCriteria.CompetenciaId, funcionarios,
                new MemoryCacheEntryOptions().SetSize(1).SetSlidingExpiration(TimeSpan.FromMinutes(30)));
        }

        /// <summary>
        /// Same flow as InserirEventosEstagiariosAsync, using the DSP command and query. It also
        /// times the command and prints the elapsed time to the console.
        /// </summary>
        public async Task InserirEventosEstagiariosDspAsync(CompetenciaCriteria competenciaCriteria)
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            IList<Funcionario> funcionarios = new List<Funcionario>();
            await _context.ExecuteAsync<InserirEventosEstagiariasDspCommand>(competenciaCriteria);
            // The stopwatch stops before the query, so the printed time covers only the insert
            // command.
            stopwatch.Stop();

            // The "c" format prints the constant TimeSpan form, for example 00:00:01.2500000 for
            // one and a quarter seconds.
            Console.WriteLine($"👍 Sp estagiarios DSP: {stopwatch.Elapsed.ToString("c")}");

            IEnumerable<EstagiarioDsp> estagiarios = await _context.QueryAsync<ObterEstagiariosDspQuery, EstagiarioDsp>(competenciaCriteria);

            if (estagiarios.Count() == FuncionarioTipoConstantes.ZERO_FUNCIONARIOS_ENCONTRADOS)
                return;

            estagiarios.AsParallel().ForAll(item =>
            {
                lock (funcionarios)
                {
                    funcionarios.Add(new Funcionario() { EmpresaId = item.EmpresaId, FuncionarioId = item.FuncionarioId, Nome = item.Nome });
                }
            });

            _cache.Set(competenciaCriteria.CompetenciaId, funcionarios,
                new MemoryCacheEntryOptions().SetSize(1).SetSlidingExpiration(TimeSpan.FromMinutes(30)));
        }

        /// <summary>
        /// Eager-loads each demonstrativo's Evento together with that Evento's Rubrica, plus the
        /// tomador and detalhamento collections. Callers can then read these without further
        /// loading. The three methods after this one repeat the same include set with a different
        /// query type.
        /// </summary>
        public IEnumerable<DemonstrativoEvento> ObterDemonstrativoEvento(FiltroDemonstrativoCriteria criteria)
        {
            return _context.Query<ObterDemonstrativo, DemonstrativoEvento>(criteria,
            i => i.Include(i => i.Evento)
                  .ThenInclude(i => i.Rubrica)
                  .Include(i => i.DemonstrativosTomadores)
                  .Include(i => i.DemonstrativosDetalhamentos)
            );
        }

        public IEnumerable<DemonstrativoEvento> ObterDemonstrativoEventoDecimoTerceiro(FiltroDemonstrativoCriteria criteria)
        {
            return _context.Query<ObterDemonstrativoDecimoTerceiro, DemonstrativoEvento>(criteria,
            i => i.Include(i => i.Evento)
                  .ThenInclude(i => i.Rubrica)
                  .Include(i => i.DemonstrativosTomadores)
                  .Include(i => i.DemonstrativosDetalhamentos)
            );
        }

        public IEnumerable<DemonstrativoEvento> ObterDemonstrativoEventoFerias(FiltroDemonstrativoCriteria criteria)
        {
            return _context.Query<ObterDemonstrativoFerias, DemonstrativoEvento>(criteria,
            i => i.Include(i => i.Evento)
                  .ThenInclude(i => i.Rubrica)
                  .Include(i => i.DemonstrativosTomadores)
                  .Include(i => i.DemonstrativosDetalhamentos)
            );
        }

        public IEnumerable<DemonstrativoEvento> ObterDemonstrativoEventoDecimoTerceiroIndireto(FiltroDemonstrativoCriteria criteria)
        {
            return _context.Query<ObterDemonstrativoDecimoTerceiroIndireto, DemonstrativoEvento>(criteria,
             i => i.Include(i => i.Evento)
                   .ThenInclude(i => i.Rubrica)
                   .Include(i => i.DemonstrativosTomadores)
                   .Include(i => i.DemonstrativosDetalhamentos)
             );
        }

        /// <summary>
        /// Loads Evento and EventoTipo for each row. The desconto, benefício, contábil and both
        /// other vencimento variants below use the same pair.
        /// </summary>
        public IEnumerable<DemonstrativoEventoTipo> ObterDemonstrativoVencimento(FiltroDemonstrativoCriteria criteria)
        {
            return _context.Query<ObterDemonstrativoVencimentoQuery, DemonstrativoEventoTipo>(criteria,
            i => i.Include(i => i.Evento)
                  .Include(i => i.EventoTipo));
        }

        public IEnumerable<DemonstrativoEventoTipo> ObterDemonstrativoVencimentoDecimoTerceiro(FiltroDemonstrativoCriteria criteria)
        {
            return _context.Query<ObterDemonstrativoVencimentoDecimoTerceiroQuery, DemonstrativoEventoTipo>(criteria,
            i => i.Include(i => i.Evento)
                  .Include(i => i.EventoTipo));
        }

        public IEnumerable<DemonstrativoEventoTipo> ObterDemonstrativoVencimentoFerias(FiltroDemonstrativoCriteria criteria)
        {
            return _context.Query<ObterDemonstrativoVencimentoFeriasQuery, DemonstrativoEventoTipo>(criteria,
            i => i.Include(i => i.Evento)
                  .Include(i => i.EventoTipo));
        }

        public IEnumerable<DemonstrativoEventoTipo> ObterDemonstrativoDesconto(FiltroDemonstrativoCriteria criteria)
        {
            return _context.Query<ObterDemonstrativoDescontoQuery, DemonstrativoEventoTipo>(criteria,
            i => i.Include(i => i.Evento)
                  .Include(i => i.EventoTipo));
        }

        /// <summary>
        /// Only Evento is eager-loaded here, so callers must not expect EventoTipo to be populated
        /// on these results. The informativo query below does the same.
        /// </summary>
        public IEnumerable<DemonstrativoEventoTipo> ObterDemonstrativoEncargo(FiltroDemonstrativoCriteria criteria)
        {
            return _context.Query<ObterDemonstrativoEncargoQuery, DemonstrativoEventoTipo>(criteria,
            i => i.Include(i => i.Evento));
        }

        public IEnumerable<DemonstrativoEventoTipo> ObterDemonstrativoBeneficio(FiltroDemonstrativoCriteria criteria)
        {
            return _context.Query<ObterDemonstrativoBeneficioQuery, DemonstrativoEventoTipo>(criteria,
            i => i.Include(i => i.Evento)
                  .Include(i => i.EventoTipo));
        }

        public IEnumerable<DemonstrativoEventoTipo> ObterDemonstrativoInformativo(FiltroDemonstrativoCriteria criteria)
        {
            return _context.Query<ObterDemonstrativoInformativoQuery, DemonstrativoEventoTipo>(criteria,
            i => i.Include(i => i.Evento));
        }

        public IEnumerable<DemonstrativoEventoTipo> ObterDemonstrativoContabil(FiltroDemonstrativoCriteria criteria)
        {
            return _context.Query<ObterDemonstrativoContabilQuery, DemonstrativoEventoTipo>(criteria,
             i => i.Include(i => i.Evento)
                   .Include(i => i.EventoTipo));
        }

        /// <summary>
        /// Uses the ObterDemonstrativoSolicitante query type and eager-loads only the tomador
        /// collection. Evento and the detalhamentos are not loaded.
        /// </summary>
        public IEnumerable<DemonstrativoEvento> ObterDemonstrativoTomador(FiltroDemonstrativoCriteria criteria)
        {
            return _context.Query<ObterDemonstrativoSolicitante, DemonstrativoEvento>(criteria,
            i => i.Include(i => i.DemonstrativosTomadores));
        }

        /// <summary>
        /// Eager-loads only the detalhamento collection. Evento and the tomadores are not included.
        /// </summary>
        public IEnumerable<DemonstrativoEvento> ObterDemonstrativoDetalhamento(FiltroDemonstrativoCriteria criteria)
        {
            return _context.Query<ObterDemonstrativoDetalhamento, DemonstrativoEvento>(criteria,
            i => i.Include(i => i.DemonstrativosDetalhamentos));
        }
                

        /// <summary>
        /// Returns the full result of QueryAll for DemonstrativoTipoLink, with no include
        /// expression.
        /// </summary>
        public IEnumerable<DemonstrativoTipoLink> ObterDemonstrativoTipoLinks(FiltroDemonstrativoCriteria criteria)
        {
            return _context.QueryAll<DemonstrativoTipoLink>();
        }
    }

    /// <summary>
    /// Exception with one fixed message and no constructor for a custom message or an inner
    /// exception.
    /// </summary>
    public class NoFuncionariosException : Exception
    {
        public NoFuncionariosException() : base("Não foram encontrados funcionários para cálculo do evento") { }
    }
}

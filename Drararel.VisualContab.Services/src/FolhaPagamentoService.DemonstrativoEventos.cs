/*
 * Reads payroll statement data and a few related lookup entities through the shared unitOfWork
 * repositories. GetEventosDemonstrativo is the entry point for a worker's statement events. It
 * picks the SocioId query or the FuncionarioId query based on the statement type's Sigla, then
 * drops rows whose amounts are all zero. The FuncionarioId path merges the statement's own events
 * with the worker's events from statements whose DemonstrativoReferenciaId points at it. The
 * remaining methods are single-query lookups, plus one update that saves at once.
 */
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Domain.DTO.FolhaPagamento;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.Domain.FolhaPagamento.Services;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.FolhaPagamento.TempTables;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Drararel.VisualContab.Services
{
    public partial class FolhaPagamentoService : IFolhaPagamentoService
    {
        /// <summary>
        /// Returns the statements that reference the given id, have type id 5, and hold at least
        /// one event for the worker. Each candidate costs one extra count query. The result is
        /// empty when none match.
        /// </summary>
        public List<DemonstrativoFolha> GetDemonstrativoFolhaByReferenciaId(int demonstrativoFolhaReferenciaId, int trabalhadorIdBanco)
        {
            // Materialized with DemonstrativoTipo and Dissidio loaded, so callers can read them.
            // Each follow-up query then runs on its own.
            var demonstrativos = unitOfWork.DemonstrativoFolhaRepository.GetAll(
                w => w.DemonstrativoReferenciaId == demonstrativoFolhaReferenciaId && w.DemonstrativoTipoId == 5, null,
                i => i.Include(t => t.DemonstrativoTipo).Include(t => t.Dissidio)).ToList();

            var demonstrativosTrabalhador = new List<DemonstrativoFolha>();

            foreach (var demonstrativo in demonstrativos)
            {
                if (unitOfWork.DemonstrativoEventoRepository.GetAll(
                        w => w.DemonstrativoFolhaId == demonstrativo.DemonstrativoFolhaId && w.FuncionarioId == trabalhadorIdBanco).Count() > 0)
                {
                    demonstrativosTrabalhador.Add(demonstrativo);
                }
            }

            return demonstrativosTrabalhador;
        }

        /// <summary>
        /// Events of one statement for one SocioId, with Socio, Evento and DemonstrativosTomadores
        /// loaded.
        /// </summary>
        public List<DemonstrativoEvento> GetDemonstrativoEventoBySocio(int demonstrativoFolhaId, int socioId) =>
            unitOfWork.DemonstrativoEventoRepository.GetAll(w => w.DemonstrativoFolhaId == demonstrativoFolhaId && w.SocioId == socioId, null,
                i => i.Include(s => s.Socio).Include(s => s.Evento).Include(s => s.DemonstrativosTomadores)).ToList();

        /// <summary>
        /// Matches PeriodoInicial by exact DateTime equality, so the time part must match too. Only
        /// DemonstrativoFolha is loaded on each event.
        /// </summary>
        public List<DemonstrativoEvento> GetDemonstrativoEventoBySocio(int empresaId, int socioId, DateTime periodo) =>
            unitOfWork.DemonstrativoEventoRepository
                .GetAll(w => w.DemonstrativoFolha.EmpresaId == empresaId && w.DemonstrativoFolha.PeriodoInicial == periodo && w.SocioId == socioId, null,
                    i => i.Include(s => s.DemonstrativoFolha)).ToList();

        /// <summary>
        /// Combines this statement's events for the worker with the worker's events from statements
        /// referencing it. incluiEventosDissidio decides whether referencing statements with a
        /// DissidioId take part.
        /// </summary>
        public List<DemonstrativoEvento> GetDemonstrativoEventoByFuncionario(int demonstrativoFolhaId, ITrabalhador trabalhador, bool incluiEventosDissidio = true)
        {
            var folha = unitOfWork.DemonstrativoFolhaRepository.GetAll(w => w.DemonstrativoFolhaId == demonstrativoFolhaId, null).FirstOrDefault();

            var eventosDissidios = new List<DemonstrativoEvento>();

            // This flag compares the statement start with a fixed cutoff and picks the event
            // filter used inside the loop below.
            var periodoFeriasModoAntigo = folha.PeriodoInicial < new DateTime(2023, 04, 01);

            // Statements whose DemonstrativoReferenciaId is this statement's id.
            var query = unitOfWork.DemonstrativoFolhaRepository.GetAll(w => w.DemonstrativoReferenciaId == demonstrativoFolhaId);

            if(incluiEventosDissidio == false)
            {
                query = query.Where(w => w.DissidioId == null);
            }

            foreach (var item in query)
            {
                // One query per referencing statement. Before the cutoff, event id 592 is
                // excluded. Otherwise every event with a positive EventoId is kept.
                var eventosDemonstrativosDissidio = unitOfWork.DemonstrativoEventoRepository.GetAll(
                    w => w.DemonstrativoFolhaId == item.DemonstrativoFolhaId && w.FuncionarioId == trabalhador.TrabalhadorIdBanco &&
                        (periodoFeriasModoAntigo ? w.EventoId != 592 : w.EventoId > 0),
                        null, i => i.Include(s => s.Funcionario).Include(s => s.Evento).Include(s => s.DemonstrativosTomadores)).ToList();

                eventosDissidios.AddRange(eventosDemonstrativosDissidio);
            }

            // Event id 591 is left out of the main statement. Union then merges these rows with
            // the collected referencing rows and drops elements it treats as equal.
            var eventosDemonstrativos = unitOfWork.DemonstrativoEventoRepository
                .GetAll(w => w.DemonstrativoFolhaId == demonstrativoFolhaId && w.FuncionarioId == trabalhador.TrabalhadorIdBanco && w.EventoId != 591, null,
                    i => i.Include(s => s.Funcionario).Include(s => s.Evento).Include(s => s.DemonstrativosTomadores)).Union(eventosDissidios);

            return eventosDemonstrativos.ToList();
        }

        public IList<Funcionario> GetAllFuncionarioByEmpresaIdLookUp(int empresaId)
        {
            IList<Funcionario> funcionarios = new List<Funcionario>();

            // The list is shared across threads, so adding to it needs the lock. The order of the
            // result is not fixed from one call to the next. Only workers of the given company
            // are returned.
            Parallel.ForEach(unitOfWork.FuncionarioRepository.Get(w => w.EmpresaId == empresaId, s => new { s.EmpresaId, s.FuncionarioId, s.Nome }), item =>
            {
                lock (funcionarios)
                {
                    // Only the three projected fields are set. Every other Funcionario property
                    // keeps its default value.
                    funcionarios.Add(new Funcionario { EmpresaId = item.EmpresaId, FuncionarioId = item.FuncionarioId, Nome = item.Nome });
                }
            });

            return funcionarios;
        }

        /// <summary>
        /// Sigla is compared with case-sensitive Equals, so DemonstrativoTipo must already be
        /// loaded on the statement. For "RET", TrabalhadorIdBanco is passed as the SocioId and
        /// incluiEventosDissidio is not used.
        /// </summary>
        public List<DemonstrativoEvento> GetEventosDemonstrativo(DemonstrativoFolha demonstrativoFolha, ITrabalhador trabalhador, bool incluiEventosDissidio = true)
        {
            List<DemonstrativoEvento> eventosDemonstrativo;
            if (demonstrativoFolha.DemonstrativoTipo.Sigla.Equals("RET"))
            {
                eventosDemonstrativo = GetDemonstrativoEventoBySocio(demonstrativoFolha.DemonstrativoFolhaId, trabalhador.TrabalhadorIdBanco);
            }
            else
            {
                eventosDemonstrativo = GetDemonstrativoEventoByFuncionario(demonstrativoFolha.DemonstrativoFolhaId, trabalhador, incluiEventosDissidio);
            }

            //Remove eventos com valores zerados
            eventosDemonstrativo = eventosDemonstrativo.Where(w => w.Desconto != 0.0 || w.Provento != 0.0 || (w.ValorInformativo != null && w.ValorInformativo != 0.0)).ToList();

            // Example: Desconto 0, Provento 0 and ValorInformativo null is dropped, while the same
            // row with ValorInformativo 12.5 is kept.
            return eventosDemonstrativo;
        }


        //Pensão Alimenticia
        public List<Pensao> GetPensaoAlimenticia() =>
            unitOfWork.PensaoAlimenticiaRepository.GetAll().ToList();

        /// <summary>
        /// Returns null when no row has that PensaoId.
        /// </summary>
        public Pensao GetPensaoAlimenticia(int id) =>
            unitOfWork.PensaoAlimenticiaRepository.GetAll(w => w.PensaoId == id).FirstOrDefault();

        public void UpdatePensaoAlimenticia(Pensao pensaoAlimenticia)
        {
            unitOfWork.PensaoAlimenticiaRepository.Update(pensaoAlimenticia);
            // Saves right after marking the update, so the change is persisted within this call.
            unitOfWork.Save();
        }

        /// <summary>
        /// Returns null when the id is not found.
        /// </summary>
        public PlanoSaude GetPlanoSaudeById(int Id) =>
            unitOfWork.PlanoSaudeRepository.GetAll(e => e.PlanoSaudeId == Id).FirstOrDefault();

        /// <summary>
        /// Returns null when the id is not found.
        /// </summary>
        public Dependente GetDependenteById(int Id) =>
            unitOfWork.DependenteRepository.GetAll(e => e.DependenteId == Id).FirstOrDefault();

        /// <summary>
        /// Keeps only dependents whose IRPF value equals 1.
        /// </summary>
        public IList<Dependente> GetAllDependenteIrrfByTrabalhador(int trabalhadorId) =>
            unitOfWork.DependenteRepository.GetAll(e => e.TrabalhadorId == trabalhadorId && e.IRPF == 1).ToList();

        /// <summary>
        /// Returns null when the id is not found.
        /// </summary>
        public FAPI GetFapiById(int id) =>
         unitOfWork.FapiRepository.GetAll(w => w.FapiId == id).FirstOrDefault();

        /// <summary>
        /// Loads every Trabalhador row with no filter.
        /// </summary>
        public IList<Trabalhador> GetAllTrabalhador() =>
            unitOfWork.TrabalhadorRepository.GetAll().ToList();
    }
}

/*
 * Builds the dashboard summary from several count queries, each projecting only a key column, and
 * then copies the identification fields of one control record into the result. Company counts
 * filter on the active and payroll flags. Payroll and eSocial counts are limited to the current
 * month. No state is kept between calls apart from the injected repositories.
 */
using Drararel.VisualContab.DataAccess.Context.Contexts;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.DomainModel.Geral;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Drararel.VisualContab.Services.Dashboard
{
    public class DashboardService : IDashboardService
    {
        private readonly IBaseRepository<Empresa> empresaRepository;
        private readonly IUnitOfWork unitOfWork;
        private readonly IBaseRepository<FolhaProcessada> folhaProcessadaRepository;

        public DashboardService(IBaseRepository<Empresa> empresaRepository, IUnitOfWork unitOfWork, IBaseRepository<FolhaProcessada> folhaProcessadaRepository)
        {
            this.empresaRepository = empresaRepository;
            this.unitOfWork = unitOfWork;
            this.folhaProcessadaRepository = folhaProcessadaRepository;
        }

        /// <summary>
        /// All period-based counts use the current month (its first day).
        /// </summary>
        public DashboardDTO GetDashboard()
        {
            // The period filters below test equality against the first day of the current month,
            // so a run on 17 March compares against 1 March.
            var periodo = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            var qtdeEmpresaFolha = empresaRepository.Get(w => w.Ativo == 1 && w.GeraFolha == 1, s => new { s.EmpresaId }).Count();

            // This uses the payroll-company filter plus the eSocial flag, so this count can never
            // exceed the previous one.
            var qtdeEmpresaESocial = empresaRepository.Get(w => w.Ativo == 1 && w.GeraFolha == 1 && w.GeraESocial == 1, s => new { s.EmpresaId }).Count();

            var qtdeFolhaProcessada = folhaProcessadaRepository.Get(w => w.Periodo == periodo, s => new { s.EmpresaId }).Count();

            var qtdeESocialControleEnviado = unitOfWork.ESocialControleRepository.Get(w => w.Periodo == periodo && w.TipoEventoId == 22, s => new { s.ESocialControleId }).Count();

            // Pending means there is no receipt number yet, whatever the event type, so a
            // sent-type record still lacking a receipt is counted in both totals.
            var qtdeESocialControlePendente = unitOfWork.ESocialControleRepository.Get(w => w.Periodo == periodo && string.IsNullOrEmpty(w.NumeroRecibo), s => new { s.ESocialControleId }).Count();

            // The condition accepts any record whose id is not negative, so the dashboard shows
            // whichever control record the repository's Get returns for it.
            var controle = unitOfWork.ControleRepository.Get(w => w.ControleId > -1, false);
            return new DashboardDTO()
            {
                Cnpj = controle.Cnpj,
                Nome = controle.Nome,
                Fantasia = controle.Fantasia,
                Versao = controle.Versao,
                CodigoCliente = controle.ControleId,
                QuantidadeEmpresaFolha = qtdeEmpresaFolha,
                QuantidadeEmpresaESocial = qtdeEmpresaESocial,
                QuantidadeFolhaProcessada = qtdeFolhaProcessada,
                QuantidadeEnvioESocialMesAtual = qtdeESocialControleEnviado,
                QuantidadeEnvioESocialMesAtualPendente = qtdeESocialControlePendente
            };
        }
    }
}

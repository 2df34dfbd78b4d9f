/*
 * Read-only lookups for payroll movements, dismissals, tax tables, intermittent contracts, union
 * contributions, multiple-employment proportions, employer INSS, reinstatements and pay
 * statements, all served by the shared unitOfWork repositories. Each method builds a LINQ
 * predicate for one repository's GetAll or Get, sometimes eager-loads navigation properties with
 * Include, and returns either the first match or a list. Several methods widen a month reference
 * into a range ending on that month's last day through DateTime.DaysInMonth. The two dismissal
 * lookups also fill Trabalhador with a second call to GetTrabalhadorByFuncionarioId, and no method
 * here saves changes.
 */
using Drararel.VisualContab.DataAccess.Context.Repositories.Implementation;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.FolhaPagamento.Tabelas;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Drararel.VisualContab.Services
{
    public partial class FolhaPagamentoService : IFolhaPagamentoService
    {
        #region MovimentacaoConsulta
        public Movimentacao GetMovimentacaoById(int empresaId, int funcionarioId, DateTime dataMovimentacao)
        {
            // Rebuilding the value from year, month and day drops the time of day, so an input at
            // 14:30 is compared against midnight of the same date.
            var dataAfastamento = new DateTime(dataMovimentacao.Year, dataMovimentacao.Month, dataMovimentacao.Day);
            // No ordering is passed, so if several rows share the key, which one FirstOrDefault
            // returns is not fixed; the result is null when none match.
            return unitOfWork.MovimentacaoRepository.GetAll(w => w.EmpresaId == empresaId && w.FuncionarioId == funcionarioId && w.DataAfastamento == dataAfastamento,
                null,
                i => i.Include(m => m.Afastamento)
                ).FirstOrDefault();
        }

        public Movimentacao GetMovimentacaoSocioById(int empresaId, int socioId, DateTime dataMovimentacao)
        {
            // Unlike GetMovimentacaoById, the date is compared as given, so an input with a time
            // of day other than midnight will not match a date-only value.
            return unitOfWork.MovimentacaoRepository.GetAll(w => w.EmpresaId == empresaId && w.SocioId == socioId && w.DataAfastamento == dataMovimentacao,
                null,
                i => i.Include(m => m.Afastamento)
                ).FirstOrDefault();
        }

        public Demitido GetDemitidoById(int empresaId, int funcionarioId)
        {
            // Demissao and Empresa are eager-loaded; when no row matches, null is returned and the
            // Trabalhador lookup is skipped.
            var demitido = unitOfWork.DemitidoRepository.GetAll(w => w.EmpresaId == empresaId && w.FuncionarioId == funcionarioId,
                null,
                i => i.Include(d => d.Demissao).Include(d => d.Empresa)
                ).FirstOrDefault();

            // Adicionar o Trabalhador
            if (demitido != null)
                demitido.Trabalhador = this.GetTrabalhadorByFuncionarioId(funcionarioId, empresaId);

            return demitido;
        }

        public Demitido GetDemitidoByEmpresaFuncionarioPeriodo(int empresaId, int funcionarioId, DateTime periodo)
        {
            // dataFinal is midnight on the month's last day, found with DaysInMonth, so a period
            // in February of a leap year gives day 29.
            var dataFinal = new DateTime(periodo.Year, periodo.Month, System.DateTime.DaysInMonth(periodo.Year, periodo.Month));
            // Any dismissal on or before the month's end matches, including ones from earlier
            // months; with no ordering, which row wins among several is not fixed.
            var demitido = unitOfWork.DemitidoRepository.GetAll(w => w.EmpresaId == empresaId && w.FuncionarioId == funcionarioId
                                                                && w.DataDemissao <= dataFinal,
                null,
                i => i.Include(d => d.Demissao).Include(d => d.Empresa)
                ).FirstOrDefault();

            // Adicionar o Trabalhador
            if (demitido != null)
                demitido.Trabalhador = this.GetTrabalhadorByFuncionarioId(funcionarioId, empresaId);

            return demitido;
        }

        public TabelaIR GetTabelaIRVigente(DateTime periodo)
        {
            // Sorting by Periodo descending makes the first result the newest table whose Periodo
            // is not after the given period; null if every table starts later.
            return unitOfWork.TabelaIRRepository.GetAll(w => w.Periodo <= periodo,
                o => o.OrderByDescending(x => x.Periodo)
                ).FirstOrDefault();
        }

        public IList<Intermitente> GetIntermitenteByEmpresaFuncionarioPeriodo(int empresaId, int funcionarioId, DateTime periodo)
        {
            // periodoFinal is midnight on the last day of periodo's month; periodo itself is used
            // as the range start without being moved to day one.
            var periodoFinal = new DateTime(periodo.Year, periodo.Month, System.DateTime.DaysInMonth(periodo.Year, periodo.Month));
            // The three alternatives catch a contract running over the month start, one running
            // over the month end, and one lying wholly inside the month; a contract from the 10th
            // to the 20th fails the first two and is kept by the third.
            return unitOfWork.IntermitenteRepository.GetAll(a => (a.EmpresaId == empresaId && a.FuncionarioId == funcionarioId &&
                                                                       ((periodo >= a.DataInicio && periodo < a.DataFim)
                                                                           || (periodoFinal >= a.DataInicio && periodoFinal <= a.DataFim)
                                                                           || (a.DataInicio >= periodo && a.DataFim <= periodoFinal))
                                                    )).ToList();
        }

        public IList<Intermitente> GetAllIntermitente()
        {
            // The IntermitenteId > 0 filter keeps every row with a positive key, each with its
            // Trabalhador loaded.
            return unitOfWork.IntermitenteRepository.GetAll(w => w.IntermitenteId > 0,
                null,
                i => i.Include(a => a.Trabalhador)
                )
              .ToList();
        }

        public IList<ContribuicaoSindical> GetContribuicaoSindicalByEmpresaPeriodo(int empresaId, DateTime periodo)
        {
            // Periodo is matched by exact equality, so the caller must pass the same value that is
            // stored, time included.
            return unitOfWork.ContribuicaoSindicalRepository.GetAll(w => w.EmpresaId == empresaId
                                                                && w.Periodo == periodo
                ).ToList();
        }

        public IList<Proporcionalidade> GetMultiploVinculoESocialByEmpresaFuncionarioPeriodo(int empresaId, int funcionarioId, DateTime periodo)
        {
            // Rows are matched on employee and exact Periodo; the socio variant below differs only
            // in filtering by SocioId.
            return unitOfWork.ProporcionalidadeRepository.GetAll(w => w.EmpresaId == empresaId
                                                                && w.FuncionarioId == funcionarioId
                                                                && w.Periodo == periodo
                ).ToList();
        }

        public IList<Proporcionalidade> GetMultiploVinculoESocialByEmpresaSocioPeriodo(int empresaId, int socioId, DateTime periodo)
        {
            return unitOfWork.ProporcionalidadeRepository.GetAll(w => w.EmpresaId == empresaId
                                                                && w.SocioId == socioId
                                                                && w.Periodo == periodo
                ).ToList();
        }

        public InssPatronal GetInssPatronalById(int empresaId, DateTime periodo, bool decimoTerceiro)
        {
            // DecimoTerceiro is stored as an integer, so the flag is mapped to 1 or 0 before
            // comparing.
            return unitOfWork.InssPatronalRepository.Get(w => w.EmpresaId == empresaId
                                                                && w.Periodo == periodo
                                                                && w.DecimoTerceiro == (decimoTerceiro ? 1 : 0)
                );
        }

        #endregion

        #region ObrigatoriedadeAfastamentoCategoria
        public bool ObrigatoriedadeAfastamentoCategoria(int afastamentoId, int categoriaId)
        {
            // A rule with a null CategoriaESocialId applies to every category, so true is returned
            // when either a category-specific or a general rule exists for the absence.
            return unitOfWork.ObrigatoriedadeAfastamentoCategoriaRepository.GetAll(w => w.AfastamentoId == afastamentoId
                                                                && (w.CategoriaESocialId == categoriaId || w.CategoriaESocialId == null)
                ).Count() > 0;
        }
        #endregion  

        #region Reintegração
        public Reintegracao GetReintegracaoById(int id)
        {
            // Returns null when the id is absent; Trabalhador is eager-loaded.
            return unitOfWork.ReintegracaoRepository.GetAll(w => w.ReintegracaoId == id,
                null,
                i => i.Include(a => a.Trabalhador)
                ).FirstOrDefault();
        }

        public IList<Reintegracao> GetAllReintegracao()
        {
            return unitOfWork.ReintegracaoRepository.GetAll(w => w.ReintegracaoId > 0,
                null,
                i => i.Include(a => a.Trabalhador)
                )
              .ToList();
        }
        #endregion

        #region DemonstrativoFolha
        public DemonstrativoFolha GetDemonstrativoFolhaById(int id)
        {
            // No navigation properties are loaded here, unlike the list query below.
            return unitOfWork.DemonstrativoFolhaRepository.GetAll(w => w.DemonstrativoFolhaId == id
                ).FirstOrDefault();
        }

        public List<DemonstrativoFolha> GetDemonstrativoFolha(int empresaId, DateTime periodo, int apuracao = 1, bool s1200 = true)
        {
            // periodoFinal is midnight on the month's last day, bounding PeriodoFinal.
            var periodoFinal = new DateTime(periodo.Year, periodo.Month, System.DateTime.DaysInMonth(periodo.Year, periodo.Month));
            // Rows of the company or its branches are kept. With apuracao 1, rows with Apuracao 2
            // are added unless PeriodoInicial falls in December; a June Apuracao 2 row is kept, a
            // December one is not. Provisão rows are always dropped. When s1200 is true, Doença
            // rows are dropped; otherwise, FolhaNormal rows are kept only when PeriodoFolhaId is
            // set. Only rows without DemonstrativoReferenciaId remain, and each must lie wholly
            // within the month.
            return unitOfWork.DemonstrativoFolhaRepository.GetAll(w => (w.EmpresaId == empresaId || w.Empresa.MatrizId == empresaId)
                                                                    && (apuracao == 1 ? (w.Apuracao == 1 || (w.PeriodoInicial.Month != 12 && w.Apuracao == 2)) : w.Apuracao == apuracao)
                                                                    && w.PeriodoInicial >= periodo && w.PeriodoFinal <= periodoFinal
                                                                    && w.DemonstrativoTipoId != (int)DemonstrativoTipoEnum.Provisão
                                                                    && (s1200 ? w.DemonstrativoTipoId != (int)DemonstrativoTipoEnum.Doença : (w.DemonstrativoTipoId != (int)DemonstrativoTipoEnum.FolhaNormal || w.PeriodoFolhaId != null))
                                                                    && w.DemonstrativoReferenciaId == null,
                    null,
                    i => i.Include(t => t.DemonstrativoTipo).Include(t => t.Dissidio).Include(t => t.Empresa)
                ).ToList();
        }

        //Função que filtra pela Data de Pagamento
        public List<DemonstrativoFolha> GetDemonstrativoFolhaByDataPagto(int empresaId, DateTime periodo)
        {
            var periodoFinal = new DateTime(periodo.Year, periodo.Month, System.DateTime.DaysInMonth(periodo.Year, periodo.Month));
            // Selection is by payment date within the month rather than by the period covered; a
            // DataPagamento with a time on the last day falls after midnight and is excluded, and
            // Empresa is used in the filter but not loaded.
            return unitOfWork.DemonstrativoFolhaRepository.GetAll(w => (w.EmpresaId == empresaId || w.Empresa.MatrizId == empresaId)
                                                                    && w.DataPagamento >= periodo && w.DataPagamento <= periodoFinal
                                                                    && w.DemonstrativoTipoId != (int)DemonstrativoTipoEnum.Provisão
                                                                    && w.DemonstrativoReferenciaId == null,
                    null,
                    i => i.Include(t => t.DemonstrativoTipo).Include(t => t.Dissidio)
                ).ToList();
        }
        #endregion
    }
}

/*
 * Read-only payroll lookups on FolhaPagamentoService. They fetch workers, drug tests, salaries,
 * loans, acquisition periods and health plan values through the unitOfWork repositories, eagerly
 * loading the related data each caller needs. Only GetTrabalhadorByCpf does work beyond the query:
 * it trims its results in memory and adjusts dismissal data on the loaded workers. Each method
 * returns whatever the repository yields, so lookups with no match give null or an empty list.
 */
using Drararel.Framework.Core.Message;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Domain.Enums.Contabilidade;
using Drararel.VisualContab.Domain.Filters.FolhaPagamento;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.Pessoa;
using Drararel.VisualContab.Services.Extensions;
using FastReport;
using FastReport.Export.PdfSimple;
using FastReport.Utils;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using Drararel.VisualContab.Domain.ObjetoRetorno.Folha_de_Pagamento;
using Drararel.VisualContab.DataAccess.Repositories;
using Drararel.VisualContab.Domain.ObjetoRetorno.Contabilidade;
using Drararel.VisualContab.Domain.Enums.Folha_de_Pagamento;
using Drararel.VisualContab.Domain.EntityObject.FolhaPagamento;
using Drararel.VisualContab.DomainModel.Geral;
using static Drararel.VisualContab.Domain.Constant.BaseConceitos;
using Drararel.VisualContab.DomainModel.Financeiro;

using System.Net.Http;
using System.Net.Http.Headers;
using static Drararel.VisualContab.Services.Constant.VariavelAmbiente;
using Drararel.Framework.Core.Exceptions;
using Drararel.VisualContab.DomainModel.Contabilidade;

namespace Drararel.VisualContab.Services
{
    public partial class FolhaPagamentoService : IFolhaPagamentoService
    {
        /// <summary>
        /// The funcionario flag picks between two queries. True selects records with a
        /// FuncionarioId and post-filters them. False selects records without one, checks only the
        /// dismissal date, and loads Empresa instead of Afastamentos and Demitidos.
        /// </summary>
        public List<Domain.FolhaPagamento.Trabalhador> GetTrabalhadorByCpf(int empresaId, string cpf, bool funcionario, DateTime periodo)
        {
            if (funcionario)
            {
                // Admission may fall up to one month after the period. For admission on the 15th
                // of month M, a period on the 1st of M passes, but the 1st of M-1 does not.
                // Category 99 is kept only when CategoriaESocialId is 901.
                var all = unitOfWork.TrabalhadorRepository
                    .GetAll(w => w.EmpresaId == empresaId &&
                    w.CPF == cpf &&
                    w.FuncionarioId != null &&
                    periodo >= w.DataAdmissao.AddMonths(-1) &&
                    (w.DataDemissao == null || w.DataDemissao >= periodo) && (w.CategoriaId != 99 || (w.CategoriaId == 99 && w.CategoriaESocialId == 901)), null, i => i.Include(s => s.Afastamentos).Include(a => a.Demitidos).Include(a => a.Funcao).Include(s => s.Funcao.CBO)).ToList();

                // The removals go to this copy because removing items from the list being
                // enumerated would throw. The copy holds the same worker objects, so the dismissal
                // changes below still show in the result.
                var r = all.ToList();

                foreach (var item in all)
                {
                    // A worker is dropped when a leave with AfastamentoId 21 began more than a
                    // month before the period. For a leave starting on the 10th of month M, the
                    // 1st of M+1 keeps the worker and the 1st of M+2 drops them.
                    if (item.Afastamentos.Where(s => s.AfastamentoId == 21 && periodo > s.DataAfastamento.AddMonths(1)).FirstOrDefault() != null)
                        r.Remove(item);

                    if (item.Demitidos != null)
                    {
                        // Overwrites the worker's own dismissal date and ID with the first related
                        // Demitidos entry; when the collection is empty the date becomes null and
                        // the ID 0. These changes apply to tracked entities only in memory unless
                        // the context is saved.
                        item.DataDemissao = item.Demitidos.Select(s => (DateTime?)s.DataDemissao).FirstOrDefault();
                        item.DemitidoId = item.Demitidos.Select(s => s.DemitidoId).FirstOrDefault();
                    }

                }

                return r;
            }
            else
                return unitOfWork.TrabalhadorRepository
                    .GetAll(w => w.EmpresaId == empresaId &&
                    w.CPF == cpf && w.FuncionarioId == null && (w.DataDemissao == null || w.DataDemissao >= periodo), null, i => i.Include(a => a.Funcao).Include(s => s.Funcao.CBO)
                    .Include(a => a.Empresa)).ToList();
        }

        public Domain.FolhaPagamento.Trabalhador GetTrabalhadorById(int id)
        {
            // The lookup matches on TrabalhadorIdBanco, not on a key passed by the caller under
            // another name.
            return unitOfWork.TrabalhadorRepository.Get(w => w.TrabalhadorIdBanco == id, false);
        }

        public Domain.FolhaPagamento.Trabalhador GetTrabalhadorBySocioId(int empresaId, int id)
        {
            // The first worker linked to the given socio in the company is returned with most
            // related data loaded, or null if there is none.
            return unitOfWork.TrabalhadorRepository
                .GetAll(s => s.EmpresaId == empresaId && s.SocioId.Value == id, null, i => i.Include(i => i.Afastamentos).ThenInclude(d => d.Afastamento)
                    .Include(i => i.Empresa).Include(s => s.EstadoCivil).Include(s => s.Logradouro).Include(s => s.Sexo).Include(s => s.LocalNascimento)
                    .Include(s => s.Municipio).Include(s => s.Nacionalidade).Include(s => s.PaisNascimento).Include(s => s.Dependente)
                    .ThenInclude(d => d.Parentesco).Include(s => s.Retiradas).Include(s => s.Funcao).ThenInclude(s => s.CBO).Include(s => s.Preliminar)
                    .Include(s => s.Demissao).Include(s => s.Instrucao)).FirstOrDefault();
        }

        public IList<Domain.FolhaPagamento.ExameToxicologico> GetAllExameToxicologico(int id)
        {
            return unitOfWork.ExameToxicologicoRepository.GetAll(w => w.TrabalhadorId == id, null, i => i.Include(s => s.Trabalhador)).ToList();
        }

        public Salario GetSalarioByPeriodo(int empresaId, int funcionarioId, DateTime periodo)
        {
            // This is the last day of the period's month, so a February in a leap year gives day
            // 29.
            var dataFinal = new DateTime(periodo.Year, periodo.Month, DateTime.DaysInMonth(periodo.Year, periodo.Month));

            // The result is the newest salary record effective by month end, with its weekly
            // schedule loaded. It is null when no record exists yet.
            return unitOfWork.SalarioRepository.GetAll(w => w.EmpresaId == empresaId && w.FuncionarioId == funcionarioId && w.Periodo <= dataFinal, o => o.OrderByDescending(x => x.Periodo), i => i.Include(d => d.HorarioSemanal)
                .ThenInclude(d => d.HorarioSemanalItem).ThenInclude(d => d.Horario)).FirstOrDefault();
        }

        public Emprestimo GetEmprestimoById(int id)
        {
            return unitOfWork.EmprestimoRepository.Get(w => w.EmprestimoId == id, false);
        }

        public PeriodoAquisitivo GetPeriodoAquisitivoById(int id)
        {
            return unitOfWork.PeriodoAquisitivoRepository.Get(w => w.PeriodoAquisitivoId == id, false);
        }

        public List<PlanoSaudeValor> GetPlanoSaudeValorByEmpresaSocioPeriodo(int empresaId, int socioId, DateTime periodo)
        {
            // Periodo must equal the argument exactly, so any time part has to match the stored
            // value.
            return unitOfWork.PlanoSaudeValorRepository
                .GetAll(w => w.EmpresaId == empresaId && w.SocioId == socioId && w.Periodo == periodo, null,
                i => i.Include(i => i.PlanoSaude).Include(d => d.Dependente)).ToList();
        }
    }
}

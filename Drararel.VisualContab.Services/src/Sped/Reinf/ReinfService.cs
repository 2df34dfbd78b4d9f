/*
 * Reads and writes REINF control records and their occurrences through one shared unit of work,
 * and attaches a display-only ObjetoSecundario to each record it reads. The Add, Update and Remove
 * methods all open a transaction, save, then commit, or roll back and rethrow on any exception.
 * The list and single-record readers eagerly load the company, its parent company and the
 * occurrences, so GetObjetoSecundario can read Empresa.Nome without another query.
 * GetAllReinfFiltros combines status, company, event-type, period, active-company and environment
 * filters in one query. It can then drop records that a later event already references by receipt
 * number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Drararel.Framework.Core.Convert;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.DomainModel.Reinf.ConsultaRetorno;
using Drararel.VisualContab.DomainModel.Reinf.Controle;
using Drararel.VisualContab.Services.Sped.Reinf.Interfaces;

namespace Drararel.VisualContab.Services.Sped.Reinf
{
    /// <summary>
    /// Each Add, Update and Remove method drives its own transaction on the injected unit of work,
    /// so those calls should not overlap on one instance.
    /// </summary>
    public class ReinfService : IReinfService
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IFolhaPagamentoService folhaService;

        public ReinfService(IUnitOfWork unitOfWork, IFolhaPagamentoService folhaService)
        {
            this.unitOfWork = unitOfWork;
            this.folhaService = folhaService;
        }

        /// <summary>
        /// Saves after each record inside one transaction; nothing is committed until every record
        /// has saved. An empty array creates and commits an empty transaction.
        /// </summary>
        public void AddReinfControle(params ReinfControle[] controle)
        {
            unitOfWork.CreateTransaction();
            try
            {
                foreach (var reinfControle in controle)
                {
                    unitOfWork.ReinfRepository.Add(reinfControle);
                    unitOfWork.Save();
                }
                unitOfWork.Commit();
            }
            catch (Exception)
            {
                // Any failure rolls back the whole batch and is rethrown to the caller.
                unitOfWork.Rollback();
                throw;
            }
        }

        public IList<ReinfControle> GetAllReinfByPeriodo(DateTime periodo)
        {
            // Any day passed in is turned into the first day of that month at midnight, so only
            // records whose Periodo is stored as a month start can match.
            var lstReinfControle = unitOfWork.ReinfRepository.GetAll(w => w.Periodo == new DateTime(periodo.Year, periodo.Month, 1),
                                                                     includeProperties: i => i.Include(e => e.Empresa.Enquadramentos)
                                                                                                .Include(e => e.Ocorrencias)
                                                                                                .Include(e => e.Empresa.Matriz)
                                                                                                   ).ToList();

            // Unlike GetAllReinfFiltros, this fills ObjetoSecundario for every record, even when
            // ChaveSecundaria is null.
            foreach (var item in lstReinfControle)
            {
                item.ObjetoSecundario = GetObjetoSecundario(item);
            }
            return lstReinfControle;
        }

        /// <summary>
        /// situacao selects the status filter: "P" for never sent, or sent without a receipt and
        /// either answered or lacking a send protocol; "A" for records holding a receipt; "R" for
        /// sent, unanswered records with a send protocol. Any other value matches no record.
        /// </summary>
        public IList<ReinfControle> GetAllReinfFiltros(string situacao, int? empresaId, int? tipoEvento, DateTime? periodoInicial, DateTime? periodoFinal, int tipoAmbiente, bool verificarExclusoes = false)
        {
            //SE NÃO FOR INFORMADO PERIODO INICIAL/FINAL, ATRIBUIR VALORES PADRÃO PARA EVITAR QUERY VAZIA
            DateTime periodoInicialDate, periodoFinalDate;
            // The default bounds only matter as the open end of a range. The period clause below
            // is used only when periodoInicial is set, so a periodoFinal given alone has no
            // effect.
            if (periodoInicial != null)
            {
                periodoInicialDate = (DateTime)periodoInicial;
            }
            else
            {
                periodoInicialDate = new DateTime(2000, 1, 01);
            }
            if (periodoFinal != null)
            {
                periodoFinalDate = (DateTime)periodoFinal;
            }
            else
            {
                // With periodoInicial set and periodoFinal null, the range runs from
                // periodoInicial to this far-future bound.
                periodoFinalDate = new DateTime(2999, 12, 31);
            }

            //REINF INIT
            var lstReinfControle = unitOfWork.ReinfRepository.GetAll(
                                                                        w => (((situacao.Equals("P") && (w.DataEnvio != null && (w.DataRetorno != null || w.ProtocoloEnvio == null) && w.NumeroRecibo == null
                                                                              || w.DataEnvio == null)) || (situacao.Equals("A") && w.NumeroRecibo != null) || (situacao.Equals("R") && w.DataEnvio != null && w.DataRetorno == null && w.ProtocoloEnvio != null))
                                                                              && (empresaId != null && w.EmpresaId == empresaId || empresaId == null && w.EmpresaId > 0 || w.Empresa.MatrizId == empresaId)
                                                                              && (tipoEvento != null && w.ReinfTipoEventoId == tipoEvento || tipoEvento == null && w.ReinfTipoEventoId > 0)
                                                                              && (periodoInicial != null && w.Periodo >= periodoInicialDate && w.Periodo <= periodoFinalDate || periodoInicial == null && w.ReinfControleId > 0)
                                                                              && w.Empresa.Ativo == 1 && w.TipoAmbiente == tipoAmbiente),
                                                                     includeProperties: e => e.Include(i => i.Empresa)
                                                                                              .ThenInclude(i => i.Enquadramentos)
                                                                                              .Include(i => i.Ocorrencias)
                                                                                              .Include(i => i.ReinfTipoEvento)
                                                                                              .Include(i => i.TipoEventoExcluir)
                                                                                              .Include(i => i.Empresa.Matriz)
            ).ToList();

            // CASO SEJA SELECIONADO EXCLUIR DA LISTA EVENTO JÁ TRANSMITIDOS COM EXCLUÍR, ADICIONA AO ARRAY PARA REMOVER MAIS A BAIXO
            var lstCandidatosExcluir = new List<ReinfControle>();
            // Runs one extra query per loaded record. It looks for events of type id 14 that have
            // a receipt and whose NumeroReciboRetificarExcluir equals this record's NumeroRecibo.
            if (verificarExclusoes)
            {
                foreach (var controle in lstReinfControle)
                {
                    var exclusoes = unitOfWork.ReinfRepository.GetAll(w => w.ReinfTipoEventoId == 14 && w.NumeroRecibo != null &&
                                                                           w.NumeroReciboRetificarExcluir == controle.NumeroRecibo).ToList();
                    if (exclusoes != null && exclusoes.Count > 0)
                        lstCandidatosExcluir.Add(controle);
                }
            }
            // Removal happens in a second loop because removing items from lstReinfControle while
            // it is being enumerated would throw.
            foreach (var controleCandidato in lstCandidatosExcluir)
            {
                lstReinfControle.Remove(controleCandidato);
            }

            //REINF END    
            Parallel.ForEach(lstReinfControle, currentControle =>
            {
                if (currentControle.ChaveSecundaria != null)
                {
                    currentControle.ObjetoSecundario = GetObjetoSecundario(currentControle);
                }
            });
            return lstReinfControle;
        }

        public IList<ReinfTipoEvento> GetAllTipoEvento()
        {
            // Event types come back ordered by Descricao, for use in pick lists.
            return unitOfWork.ReinfTipoEventoRepository.GetAll().OrderBy(o => o.Descricao).ToList();
        }

        /// <summary>
        /// Follows the same pattern as AddReinfControle: one Save per occurrence, a single Commit
        /// at the end, and Rollback plus rethrow if any update fails.
        /// </summary>
        public void UpdateOcorrencias(params ReinfOcorrencia[] ocorrencias)
        {
            unitOfWork.CreateTransaction();
            try
            {
                foreach (var item in ocorrencias)
                {
                    unitOfWork.ReinfOcorrenciaRepository.Update(item);
                    unitOfWork.Save();
                }
                unitOfWork.Commit();
            }
            catch (Exception)
            {
                unitOfWork.Rollback();
                throw;
            }

        }

        /// <summary>
        /// For event type id 19, Codigo comes from ChaveSecundaria through ConvertUtils.ToInt32
        /// with 0 as the default. Descricao is "FECHAMENTO" when the key equals 0 and "REABERTURA"
        /// otherwise. Every other type shows the record's company id and name, which relies on
        /// Empresa having been loaded by the caller's query.
        /// </summary>
        private ObjetoSecundario GetObjetoSecundario(ReinfControle reinfControle)
        {
            if (reinfControle.ReinfTipoEventoId == 19)
            {
                var objetoSecundario = new ObjetoSecundario();
                objetoSecundario.Codigo = ConvertUtils.ToInt32(reinfControle.ChaveSecundaria, 0);
                objetoSecundario.Descricao = reinfControle.ChaveSecundaria == 0 ? "FECHAMENTO" : "REABERTURA";
                return objetoSecundario;
            }
            else
            {
                return new ObjetoSecundario() { Codigo = reinfControle.EmpresaId, Descricao = reinfControle.Empresa.Nome };
            }



        }

        public ReinfControle GetReinfControleById(int id)
        {
            // An id with no match leaves controle null, and the assignment below then throws
            // NullReferenceException to the caller.
            var controle = unitOfWork.ReinfRepository.GetAll(w => w.ReinfControleId == id,
                                                            includeProperties: i =>
                                                            i.Include(e => e.Empresa)
                                                             .Include(e => e.Ocorrencias)
                                                             .Include(e => e.ReinfTipoEvento)
                                                             .Include(e => e.TipoEventoExcluir)
                                                             .Include(e => e.Empresa.Matriz)
                                                             ).FirstOrDefault();
            // Always uses the company as the secondary object, even for event type id 19, unlike
            // GetObjetoSecundario.
            controle.ObjetoSecundario = new ObjetoSecundario() { Codigo = controle.EmpresaId, Descricao = controle.Empresa.Nome };
            return controle;
        }

        public ReinfTipoEvento GetTipoEvento(int id)
        {
            // Returns the event type whose TipoEventoId equals id, via the repository's Get.
            return unitOfWork.ReinfTipoEventoRepository.Get(w => w.TipoEventoId == id, false);
        }

        /// <summary>
        /// Adds the whole batch in one save; a failure rolls it all back and is rethrown.
        /// </summary>
        public void AddOcorrencias(params ReinfOcorrencia[] ocorrencias)
        {
            unitOfWork.CreateTransaction();
            try
            {
                // AddRange followed by a single Save means all occurrences are written together,
                // in contrast to the per-item saves in AddReinfControle.
                unitOfWork.ReinfOcorrenciaRepository.AddRange(ocorrencias);
                unitOfWork.Save();
                unitOfWork.Commit();
            }
            catch (Exception)
            {
                unitOfWork.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Removes the whole batch in one save; a failure rolls it all back and is rethrown.
        /// </summary>
        public void RemoveOcorrencias(params ReinfOcorrencia[] ocorrencias)
        {
            unitOfWork.CreateTransaction();
            try
            {
                // The occurrences are removed from the context first; the Save inside the open
                // transaction then applies the deletes before Commit.
                unitOfWork.ReinfOcorrenciaRepository.RemoveRange(ocorrencias);
                unitOfWork.Save();
                unitOfWork.Commit();
            }
            catch (Exception)
            {
                unitOfWork.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Removes the whole batch in one save; a failure rolls it all back and is rethrown.
        /// </summary>
        public void RemoveReinfControle(params ReinfControle[] controle)
        {
            unitOfWork.CreateTransaction();
            try
            {
                // Removes the controls as given. Their occurrences are not removed here, so what
                // happens to them depends on how the relationship is configured.
                unitOfWork.ReinfRepository.RemoveRange(controle);
                unitOfWork.Save();
                unitOfWork.Commit();
            }
            catch (Exception)
            {
                unitOfWork.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Mirrors AddReinfControle, calling Update per record with a Save after each one and a
        /// single Commit once every record has saved.
        /// </summary>
        public void UpdateReinfControle(params ReinfControle[] controle)
        {
            unitOfWork.CreateTransaction();
            try
            {
                foreach (var reinfControle in controle)
                {
                    unitOfWork.ReinfRepository.Update(reinfControle);
                    unitOfWork.Save();
                }
                unitOfWork.Commit();
            }
            catch (Exception)
            {
                unitOfWork.Rollback();
                throw;
            }
        }
    }
}

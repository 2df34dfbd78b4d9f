/*
 * Tracks eSocial control records: it checks whether an event's prerequisite events have already
 * been recorded, and it adds, updates and removes controls, their occurrences and their
 * contributions. Every write method follows the same order on the shared unitOfWork:
 * CreateTransaction, the repository calls, Save, then Commit. Any exception triggers Rollback and
 * is rethrown. The prerequisite check reads the origin control and its event type, then queries
 * existing controls per prerequisite through GetTipoEvento and GetAllESocialFiltrosSimplificado.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Drararel.Framework.Core.Extensions;
using Drararel.VisualContab.DataAccess.Context.Repositories;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.DomainModel.Cadastros;
using Drararel.VisualContab.DomainModel.eSocial.Consulta;
using Drararel.VisualContab.DomainModel.eSocial.Controle;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.FolhaPagamento.SST;
using Drararel.VisualContab.Domain.Sped.eSocial;

namespace Drararel.VisualContab.Services.Sped.eSocial
{
    public partial class ESocialService : IESocialService
    {
        /// <summary>
        /// Returns true when the control's event type lists no prerequisites, or when at least one
        /// listed prerequisite has a matching control for the same company and TipoAmbiente.
        /// Otherwise it returns false, and the out parameter holds the Descricao of the last
        /// prerequisite checked.
        /// </summary>
        public bool EventoAtendePreRequisito(int id, out string descricaoEventoPreRequisito)
        {
            // Stays empty when there is no prerequisite list or when the first prerequisite
            // checked is met. A failed prerequisite followed by a met one leaves the failed one's
            // description here.
            descricaoEventoPreRequisito = "";

            var origem = GetESocialControleById(id);

            if (origem.TipoEvento.TipoEventoPreRequisito != null)
            {
                // The field holds comma-separated event type ids, so "3,7" becomes [3, 7].
                // int.Parse throws on any entry that is not an integer.
                var preRequisitos = origem.TipoEvento.TipoEventoPreRequisito.Split(',').Select(int.Parse).ToArray();
                bool retorno = false;

                // The prerequisites are alternatives. The loop stops at the first one that has
                // matching controls.
                foreach (var idEventoPreRequisito in preRequisitos)
                {
                    List<ESocialControle> eventoPreRequisitoEnviado;
                    // Reset from the origin on each pass, so clearing it for one prerequisite does
                    // not carry over to the next.
                    int? chaveSecundaria = origem.ChaveSecundaria;

                    var tipoEvento = GetTipoEvento(idEventoPreRequisito);

                    // Prerequisite type 1 is searched with a null secondary key instead of the
                    // origin's key.
                    if (idEventoPreRequisito == 1)
                        chaveSecundaria = null;

                    // Group 3 prerequisites are searched only within a period window. By default
                    // the window is the origin's own period.
                    if (tipoEvento.Grupo == 3)
                    {
                        DateTime periodoInicial = origem.Periodo;
                        DateTime periodoFinal = origem.Periodo;

                        // For an origin of type 15 whose company's latest enquadramento has
                        // RegimePagamento 0, the window starts one month earlier. For example, an
                        // origin period of March searches February through March.
                        if (origem.TipoEventoId == 15)
                        {
                            // First() throws if the company has no enquadramentos.
                            var regimePagamentoEmpresaEnquadramento =
                                origem.Empresa.Enquadramentos.OrderByDescending(x => x.Periodo).First().RegimePagamento;

                            if (regimePagamentoEmpresaEnquadramento == 0)
                                periodoInicial = origem.Periodo.AddMonths(-1);
                        }

                        eventoPreRequisitoEnviado = GetAllESocialFiltrosSimplificado(origem.EmpresaId,
                                idEventoPreRequisito, periodoInicial, periodoFinal, origem.TipoAmbiente, chaveSecundaria)
                            .ToList();

                        // Controls of type 41 in the same window and with the same key are
                        // collected, so that the records they reference can be discounted.
                        var exclusoes = GetAllESocialFiltrosSimplificado(origem.EmpresaId,
                            41, periodoInicial, periodoFinal, origem.TipoAmbiente, chaveSecundaria).ToList();
                        
                        // Each type-41 record removes any prerequisite record whose NumeroRecibo
                        // equals its NumeroReciboRetificarExcluir. With receipts A and B found and
                        // one type-41 record pointing at A, only B remains, and the prerequisite
                        // still counts as met.
                        foreach (var exclusao in exclusoes)
                        {
                            eventoPreRequisitoEnviado = eventoPreRequisitoEnviado
                                .Where(w => w.NumeroRecibo != exclusao.NumeroReciboRetificarExcluir).ToList();
                        }
                    }
                    else
                    {
                        // Prerequisites outside group 3 are searched with no period limits.
                        eventoPreRequisitoEnviado = GetAllESocialFiltrosSimplificado(origem.EmpresaId,
                                idEventoPreRequisito, null, null, origem.TipoAmbiente, chaveSecundaria)
                            .ToList();
                    }

                    if (eventoPreRequisitoEnviado.Count > 0)
                    {
                        retorno = true;
                        break;
                    }

                    descricaoEventoPreRequisito = tipoEvento.Descricao;

                    retorno = false;
                }

                return retorno;
            }

            // A null prerequisite list means nothing has to be sent first.
            return true;
        }

        public void RemoveEsocialControle(params ESocialControle[] controle)
        {
            // Children are removed before their parent controls, and everything is saved in one
            // transaction. A failure rolls back all of it, and the exception is rethrown.
            unitOfWork.CreateTransaction();

            try
            {
                foreach (var control in controle)
                {
                    unitOfWork.ESocialOcorrenciasRepository.RemoveRange(control.Ocorrencias);
                    unitOfWork.ESocialContribuicaoRepository.RemoveRange(control.Contribuicoes);
                }

                unitOfWork.ESocialControleRepository.RemoveRange(controle);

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
        /// Each control is saved as soon as it is updated, but nothing is committed until the loop
        /// ends. A failure on a later item rolls back the earlier saves too.
        /// </summary>
        public void UpdateEsocialControle(params ESocialControle[] controle)
        {
            unitOfWork.CreateTransaction();
            try
            {
                foreach (var control in controle)
                {
                    unitOfWork.ESocialControleRepository.Update(control);
                    unitOfWork.Save();
                }
                unitOfWork.Commit();
            }
            catch (Exception)
            {
                unitOfWork.Rollback();
                // Like RemoveEsocialControle, update failures reach the caller after the
                // rollback.
                throw;
            }
        }

        public void RemoveOcorrencias(params Ocorrencia[] ocorrencias)
        {
            unitOfWork.CreateTransaction();
            try
            {
                // All occurrences go through one RemoveRange and a single Save.
                unitOfWork.ESocialOcorrenciasRepository.RemoveRange(ocorrencias);
                unitOfWork.Save();

                unitOfWork.Commit();
            }
            catch (Exception)
            {
                unitOfWork.Rollback();
                throw;
            }
        }

        public void AddOcorrencias(params Ocorrencia[] ocorrencias)
        {
            unitOfWork.CreateTransaction();
            try
            {
                unitOfWork.ESocialOcorrenciasRepository.AddRange(ocorrencias);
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
        /// Occurrences are updated and saved one at a time within one transaction, as in
        /// UpdateEsocialControle.
        /// </summary>
        public void UpdateOcorrencias(params Ocorrencia[] ocorrencias)
        {
            unitOfWork.CreateTransaction();
            try
            {
                foreach (var ocorrencia in ocorrencias)
                {
                    unitOfWork.ESocialOcorrenciasRepository.Update(ocorrencia);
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

        public TipoEvento GetTipoEvento(int id)
        {
            // The second argument passed to Get is false. The lookup returns the event type whose
            // TipoEventoId equals id.
            return unitOfWork.ESocialTipoEventoRepository.Get(w => w.TipoEventoId == id, false);
        }

        public IList<TipoEvento> GetAllTipoEvento()
        {
            // Only ids greater than zero are listed, sorted alphabetically by Descricao.
            return unitOfWork.ESocialTipoEventoRepository.GetAll(w => w.TipoEventoId > 0,
                o => o.OrderBy(s => s.Descricao), null).ToList();
        }

        public void AddESocialControle(params ESocialControle[] controle)
        {
            unitOfWork.CreateTransaction();
            try
            {
                foreach (var control in controle)
                {
                    // Saving after each Add makes every control reach the database in order within
                    // the open transaction. Commit runs only once all of them succeed.
                    unitOfWork.ESocialControleRepository.Add(control);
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

        public void RemoveESocialContribuicao(params ESocialContribuicao[] contribuicoes)
        {
            unitOfWork.CreateTransaction();
            try
            {
                // The contributions are removed in a single call, without touching their parent
                // controls.
                unitOfWork.ESocialContribuicaoRepository.RemoveRange(contribuicoes);
                unitOfWork.Save();

                unitOfWork.Commit();
            }
            catch (Exception)
            {
                unitOfWork.Rollback();
                throw;
            }
        }

        public void AddESocialContribuicao(params ESocialContribuicao[] contribuicoes)
        {
            unitOfWork.CreateTransaction();
            try
            {
                foreach (var contribuicao in contribuicoes)
                {
                    // Contributions are added and saved one at a time, and they are committed
                    // together after the loop.
                    unitOfWork.ESocialContribuicaoRepository.Add(contribuicao);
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

        public void UpdateESocialContribuicao(params ESocialContribuicao[] contribuicoes)
        {
            unitOfWork.CreateTransaction();
            try
            {
                foreach (var contribuicao in contribuicoes)
                {
                    // Contributions are updated and saved one at a time. A failure rolls back
                    // every update already saved in this call.
                    unitOfWork.ESocialContribuicaoRepository.Update(contribuicao);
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

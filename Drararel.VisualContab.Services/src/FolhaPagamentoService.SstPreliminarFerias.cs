/*
 * Reads workplace-safety records (CAT, ASO, risk exposure), Preliminar records and Ferias records
 * through the shared unitOfWork repositories, using EF Core Include/ThenInclude so that callers
 * receive related entities already loaded. Single-record lookups filter by key and take
 * FirstOrDefault, so an unknown id yields null. List methods filter on a key greater than zero and
 * materialize the results with ToList. GetExposicaoRisco builds its result in two stages, loading
 * the EPI info for each agent with a separate query. UpdatePreliminar writes the change and saves
 * it in the same call.
 */
using Drararel.Framework.Core.Enumerador;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.DomainModel.FolhaPagamento.SST;
using Drararel.VisualContab.DomainModel.FolhaPagamento.SST.AmbienteTrabalho;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;

namespace Drararel.VisualContab.Services
{
    public partial class FolhaPagamentoService : IFolhaPagamentoService
    {
        /// <summary>
        /// Loads one CAT together with its worker, company, and municipality and street. The
        /// affected parts and causing agents are loaded through their link entities with
        /// ThenInclude, and the atestado is loaded with its doctor.
        /// </summary>
        public CAT GetCATById(int id, Enumeradores.TipoRegistro tipoTrabalhador)
        {
            return unitOfWork.CATRepository.GetAll(w => w.CatId == id
                                                                               , i => i.Include(s => s.Trabalhador)
                                                                               .Include(s => s.Empresa)
                                                                               .Include(s => s.CATParteAtingida)
                                                                               .ThenInclude(a => a.ParteAtingida)
                                                                               .Include(s => s.CATAgenteCausador)
                                                                               .ThenInclude(a => a.AgenteCausador)
                                                                               .Include(s => s.AgenteCausador)
                                                                               .Include(s => s.Atestado)
                                                                               .ThenInclude(a => a.Medico)
                                                                               .Include(s => s.Municipio)
                                                                               .Include(s => s.Logradouro))
                    .FirstOrDefault();
        }

        /// <summary>
        /// The AsoId &gt; 0 filter keeps every ASO with a positive key, and only Trabalhador is
        /// eagerly loaded; exams and doctors come from GetASOById instead.
        /// </summary>
        public IList<ASO> GetAllASO()
        {
            return unitOfWork.ASORepository.GetAll(w => w.AsoId > 0, x => x.Include(s => s.Trabalhador)).ToList();
        }

        public ASO GetASOById(int id)
        {
            return unitOfWork.ASORepository.GetAll(w => w.AsoId == id, x => x.Include(s => s.Medico).Include(s => s.ASOExames).Include(s => s.MedicoResponsavel))
                .FirstOrDefault();
        }

        public IList<ExposicaoRisco> GetAllExpRisco()
        {
            return unitOfWork.ExposicaoRiscoRepository.GetAll(w => w.ExposicaoRiscoId > 0, i => i.Include(a => a.Trabalhador)).ToList();
        }

        public ExposicaoRisco GetExposicaoRisco(int id)
        {
            var exposicaoRisco = unitOfWork.ExposicaoRiscoRepository.GetAll(w => w.ExposicaoRiscoId == id,
                i => i.Include(s => s.ExposicaoRiscoAgenteNocivos).ThenInclude(e => e.AgenteNocivo).Include(s => s.Responsaveis)).FirstOrDefault();
            // Returns null when no ExposicaoRisco matches id, because
            // FirstOrDefault returns null and the loop is skipped.
            if (exposicaoRisco == null)
                return null;
            // Each agent item gets its own EPI-info query, so N agents cost N extra round trips
            // after the first query.
            foreach (var exposicaoRiscoItem in exposicaoRisco.ExposicaoRiscoAgenteNocivos)
            {
                var exposicaoRiscoInfoEpis = unitOfWork.ExposicaoRiscoInfoEpiRepository.GetAll(w => w.ExposicaoRiscoAgenteNocivoId == exposicaoRiscoItem.ExposicaoRiscoAgenteNocivoId,
                    i => i.Include(s => s.ExposicaoRiscoEpiComplementos).Include(s => s.ExposicaoRiscoEpis)).ToList();

                // Assigning a new list drops anything the collection held before, so after the
                // loop it contains just the rows from the query above.
                exposicaoRiscoItem.ExposicaoRiscoInfoEpis = new List<ExposicaoRiscoInfoEpi>();
                foreach (var item in exposicaoRiscoInfoEpis)
                {
                    exposicaoRiscoItem.ExposicaoRiscoInfoEpis.Add(item);
                }

            }
            return exposicaoRisco;
        }

        public Preliminar GetPreliminarById(int id)
        {
            // Only the CBO navigation is eagerly loaded with the Preliminar.
            return unitOfWork.PreliminarRepository.GetAll(w => w.PreliminarId == id, null, i => i.Include(s => s.CBO)).FirstOrDefault();
        }

        public void UpdatePreliminar(Preliminar preliminar)
        {
            unitOfWork.PreliminarRepository.Update(preliminar);
            // Save runs straight after Update, so the change is persisted before the method
            // returns.
            unitOfWork.Save();
        }

        public Ferias GetFeriasById(int feriasId)
        {
            // No Include is passed, so Trabalhador is not eagerly loaded here, unlike in
            // GetAllFerias.
            return unitOfWork.FeriasRepository.GetAll(w => w.FeriasId == feriasId).FirstOrDefault();
        }

        public IList<Ferias> GetAllFerias()
        {
            return unitOfWork.FeriasRepository.GetAll(w => w.FeriasId > 0, i => i.Include(a => a.Trabalhador)).ToList();
        }
    }
}

/*
 * Reads payroll reference data through one injected unit of work's repositories, loading each
 * event's Rubrica and each function's CBO alongside.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.FolhaPagamento;

namespace Drararel.VisualContab.Services
{
    public partial class FolhaPagamentoService : IFolhaPagamentoService
    {

        /// <summary>
        /// Every query below uses this; the constructor stores it without checking for null.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;

        public FolhaPagamentoService(IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
        }


        public IList<Evento> GetAllEvento()
        {
            // Only positive EventoId values pass the filter; Include brings Rubrica in the same
            // query, and ToList runs it before returning.
            return unitOfWork.EventoRepository.GetAll(w => w.EventoId > 0, null, i => i.Include(r => r.Rubrica)).ToList();
        }
        public Evento GetEventoById(int Id)
        {
            // Returns null when no event has this id.
            return unitOfWork.EventoRepository.GetAll(e => e.EventoId == Id, null, i => i.Include(r => r.Rubrica)).FirstOrDefault();
        }

        public IList<Funcao> GetAllFuncao()
        {
            // Same positive-id filter as events, with CBO loaded.
            return unitOfWork.FuncaoRepository.GetAll(w => w.FuncaoId > 0, null, i => i.Include(c => c.CBO)).ToList();
        }
        public Funcao GetFuncaoById(int id)
        {
            return unitOfWork.FuncaoRepository.GetAll(w => w.FuncaoId == id, null, i => i.Include(c => c.CBO)).FirstOrDefault();
        }

        public IList<Tomador> GelAllTomador()
        {
            // No filter or related data is passed here, unlike events and functions.
            return unitOfWork.TomadorRepository.GetAll().ToList();
        }

        public Tomador GetTomadorById(int id)
        {
            return unitOfWork.TomadorRepository.GetAll(d => d.TomadorId == id).FirstOrDefault();
        }

        public IList<Horario> GelAllHorario()
        {
            return unitOfWork.HorarioRepository.GetAll().ToList();
        }

        public Horario GetHorarioById(int id)
        {
            // Null when no Horario has this id.
            return unitOfWork.HorarioRepository.GetAll(h => h.HorarioId == id).FirstOrDefault();
        }
    }
}

/*
 * Provides create, read, update, delete and paged search for Evento records through a generic
 * repository and a unit of work. Create and Update run Validate first and open a transaction only
 * when it passes; Delete opens one straight away. Each write follows CreateTransaction, Save,
 * Commit, and calls Rollback if anything throws. Validation messages collect in one shared
 * dictionary that GetErrors hands back to the caller. Get builds one filter expression that is
 * used for both the page query and the row count.
 */
using Drararel.Framework.Core.Extensions;
using Drararel.Framework.Core.Globals;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DataAccess.Context.Repository;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.Service.Validate;
using Drararel.VisualContab.Services.Base;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Drararel.VisualContab.Services.FolhaPagamento
{
    public class EventoService : IBaseService<Evento, GetEventoDTO>
    {
        // Dependency Injection
        private readonly IBaseRepository<Evento> repository;
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// Validate adds errors here but never clears them, so IsValid reflects every error added
        /// through this instance, not just those from the latest call.
        /// </summary>
        private readonly IValidationDictionary validationDictionary;


        public EventoService(IBaseRepository<Evento> eventoRepository, IUnitOfWork unitOfWork,
            IValidationDictionary validationDictionary)
        {
            repository = eventoRepository;
            this.unitOfWork = unitOfWork;
            this.validationDictionary = validationDictionary;
        }

        public List<Evento> GetList()
        {
            return repository.GetAll().ToList();
        }


        /// <summary>
        /// With update true the record must already exist: an EventoId of 0 gives "obrigatório",
        /// and an id with no matching row gives "não encontrado". Descricao is checked in both
        /// modes.
        /// </summary>
        public bool Validate(Evento objeto, bool update)
        {
            if (update)
            {
                // The else branch means the repository lookup only runs for a nonzero id, so a
                // zero id never costs a query.
                if (objeto.EventoId == 0)
                {
                    validationDictionary.AddError("eventoId", "EventoId é obrigatório.");
                }
                else
                if (repository.GetAll(w => w.EventoId == objeto.EventoId).FirstOrDefault() == null)
                {
                    validationDictionary.AddError("eventoId", "Evento não encontrado.");
                }
            }
            if (String.IsNullOrEmpty(objeto.Descricao))
            {
                validationDictionary.AddError("descricao", "Descrição deve conter um valor.");
            }
            return validationDictionary.IsValid;
        }

        public Tuple<bool, Evento> Create(Evento objeto)
        {
            // When validation fails, no transaction is opened and the object is returned unchanged
            // with false.
            if (!Validate(objeto, false))
            {
                return new Tuple<bool, Evento>(false, objeto);
            }

            unitOfWork.CreateTransaction();
            try
            {
                repository.Add(objeto);
                unitOfWork.Save();
                unitOfWork.Commit();
                return new Tuple<bool, Evento>(true, objeto);
            }
            catch (Exception exception)
            {
                unitOfWork.Rollback();
                return new Tuple<bool, Evento>(false, objeto);
            }
        }

        public void Delete(int id)
        {
            // Unlike Create and Update, failures here are rethrown after rollback, so callers must
            // handle exceptions themselves.
            try
            {
                unitOfWork.CreateTransaction();
                var obj = repository.Get(w => w.EventoId == id, false);
                repository.Delete(obj);
                unitOfWork.Save();
                unitOfWork.Commit();
            }
            catch (Exception exception)
            {
                unitOfWork.Rollback();
                throw;
            }
        }

        public GetEventoDTO Get(Evento pesquisaEvento, int? page, int? pageSize, string typeSort = "asc", string sort = "", bool incluiDemitidos = false)
        {
            // Filtering starts from EventoId > 0, and each search field that is set adds one more
            // condition joined with AND.
            Expression<Func<Evento, bool>> filtro = null;
            Expression<Func<Evento, bool>> defaultFilter = model => model.EventoId > 0;
            filtro = filtro.AppendExpression(defaultFilter, "AND");

            if (filtro != null)
            {
                if (pesquisaEvento.EventoId > 0)
                {
                    defaultFilter = model => model.EventoId == pesquisaEvento.EventoId;
                    filtro = filtro.AppendExpression(defaultFilter, "AND");
                }
                // Both sides are upper-cased, so "sal" matches a Descricao of "Salário" regardless
                // of case.
                if (!string.IsNullOrEmpty(pesquisaEvento.Descricao))
                {
                    defaultFilter = model => model.Descricao.ToUpper().Contains(pesquisaEvento.Descricao.ToUpper());
                    filtro = filtro.AppendExpression(defaultFilter, "AND");
                }
                // The guard here is -1 rather than 0, so 0 is a real search value for
                // ProventoDesconto and a negative value turns this filter off.
                if (pesquisaEvento.ProventoDesconto > -1)
                {
                    defaultFilter = model => model.ProventoDesconto == pesquisaEvento.ProventoDesconto;
                    filtro = filtro.AppendExpression(defaultFilter, "AND");
                }
                if (pesquisaEvento.Tipo > 0)
                {
                    defaultFilter = model => model.Tipo == pesquisaEvento.Tipo;
                    filtro = filtro.AppendExpression(defaultFilter, "AND");
                }
            }

            // If either value is missing, both are reset: page 3 with a null pageSize becomes page
            // 0 with size 10.
            if (!page.HasValue || !pageSize.HasValue)
            {
                page = 0;
                pageSize = 10;
            }
            var pSize = pageSize ?? 10;
            var pIndex = page ?? 0;
            // A sort of "Descricao" with typeSort "desc" gives "Descricao desc". An empty sort
            // falls back to "EventoId" with no direction, so typeSort is then ignored.
            string sortExpression = string.IsNullOrEmpty(sort) ? "EventoId" : sort + " " + typeSort;
            // Only the listed columns are loaded. The skip is pIndex * pSize, so pages are
            // zero-based: page 2 with size 10 skips 20 rows.
            var result = repository.Get2(filtro, s => new Evento
            {
                EventoId = s.EventoId,
                Descricao = s.Descricao,
                ProventoDesconto = s.ProventoDesconto,
                Rais = s.Rais,
                PisESocial = s.PisESocial,
                Media = s.Media,
                HorasExtras = s.HorasExtras,
                Reflexo = s.Reflexo,
                HorasItinere = s.HorasItinere,
                FixoSalario = s.FixoSalario,
                FixoSalarioMinimo = s.FixoSalarioMinimo,
                Tipo = s.Tipo,
                Porcentagem = s.Porcentagem,
                SalarioFamilia = s.SalarioFamilia,
                Ferias = s.Ferias,
                RubricaId = s.RubricaId,
                DataAlteracao = s.DataAlteracao,
                HomologNetId = s.HomologNetId,
                TipoRubricaESocial = s.TipoRubricaESocial,
                InssESocial = s.InssESocial,
                FgtsESocial = s.FgtsESocial,
                IrrfESocial = s.IrrfESocial,
                SindicatoESocial = s.SindicatoESocial,
                IncorporaSalario = s.IncorporaSalario,
                ChaveESocial = s.ChaveESocial,
                EventoFeriasId = s.EventoFeriasId
            }, sortExpression, pSize, pIndex * pSize).ToList();

            // The count uses the same filter without paging, so the total covers every matching
            // row, not only the current page.
            var totalRows = repository.Count(filtro);

            // TotalPages rounds up: 25 rows at size 10 gives (25 + 9) / 10 = 3. A page size of 0
            // gives 0 pages instead of dividing by zero.
            var list = new GetEventoDTO
            {
                PageIndex = page.Value,
                PageSize = pageSize.Value,
                TotalCount = totalRows,
                TotalPages = pageSize.Value > 0 ? (totalRows + pageSize.Value - 1) / pageSize.Value : 0,
                Items = result.ToList()
            };

            return list;
        }

        public Evento GetById(int id)
        {
            // Returns null when no Evento has this id.
            return repository.GetAll(w => w.EventoId == id).FirstOrDefault();
        }

        public IValidationDictionary GetErrors()
        {
            return validationDictionary;
        }

        public int NewId()
        {
            // The next id is one above the current highest: 41 when the largest EventoId is 40.
            return repository.Max(m => (int?)m.EventoId) + 1;
        }

        public Tuple<bool, Evento> Update(Evento objeto)
        {
            // Passing true makes Validate require an existing record, so Update never inserts.
            if (!Validate(objeto, true))
            {
                return new Tuple<bool, Evento>(false, objeto);
            }

            try
            {
                unitOfWork.CreateTransaction();

                repository.Update(objeto);

                unitOfWork.Save();
                unitOfWork.Commit();

                return new Tuple<bool, Evento>(true, objeto);
            }
            catch (Exception exception)
            {
                // As in Create, the error is turned into a false result after rollback and is not
                // rethrown.
                unitOfWork.Rollback();
                return new Tuple<bool, Evento>(false, objeto);
            }
        }

        /// <summary>
        /// No report template exists for this listing and no controller asks for one.
        /// </summary>
        public MemoryStream Report(GetEventoDTO data)
        {
            throw new NotSupportedException();
        }
    }
}

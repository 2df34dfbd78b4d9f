/*
 * Manages dependant records for payroll: creation, update, removal, single lookup and a filtered,
 * paged listing, all behind the IBaseService contract. Writes go through the shared unit of work,
 * which opens a transaction, saves and commits, and rolls back when a step throws. Create and
 * Update first run Validate, which puts messages in the validation dictionary that GetErrors hands
 * back, so callers read it after a call returns false. Reads project only selected columns into
 * new Dependente and Trabalhador objects, taking the dismissal date from the Demitidos rows when
 * the dependant is linked to an employee.
 */
using System;
using System.Linq;
using Drararel.VisualContab.Domain.Entities;
using Drararel.VisualContab.Service.Validate;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.Framework.Core.Extensions;
using System.Linq.Expressions;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;
using Drararel.VisualContab.Services.Base;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.DataAccess.Context.Repositories;
using Microsoft.EntityFrameworkCore;

namespace Drararel.VisualContab.Services.FolhaPagamento
{
    public class DependenteService : IBaseService<Dependente, GetDependenteDTO>
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IBaseRepository<Dependente> repository;
        /// <summary>
        /// Holds the messages added by Validate; GetErrors returns this same instance so callers
        /// can see why Create or Update returned false.
        /// </summary>
        private readonly IValidationDictionary validationDictionary;

        public DependenteService(IUnitOfWork unitOfWork, IBaseRepository<Dependente> dependenteRepository, IValidationDictionary validationDictionary)
        {
            this.unitOfWork = unitOfWork;
            this.repository = dependenteRepository;
            this.validationDictionary = validationDictionary;
        }

        public void Delete(int id)
        {
            try
            {   
                // Lookup and removal run inside the transaction so Rollback can undo them; unlike
                // Create and Update, a failure here is rethrown to the caller after the rollback
                // instead of becoming a result flag.
                unitOfWork.CreateTransaction();

                Dependente dependente = repository.Get(w => w.DependenteId == id, false);
                repository.Delete(dependente);
               
                unitOfWork.Save();
                unitOfWork.Commit();
            }
            catch (Exception ex)
            {
                unitOfWork.Rollback();
                throw;
            }
        }

        public Dependente GetById(int id)
        {

            // Projects a subset of columns instead of the whole entity; the returned Trabalhador
            // carries only its bank id, type and a dismissal date. When FuncionarioId is set the
            // date is the first Demitidos row's, otherwise Trabalhador.DataDemissao.
            return repository.Get(w => w.DependenteId == id,
                    s => new Dependente
                    {
                        DependenteId = s.DependenteId,
                        Nome = s.Nome,
                        EmpresaId = s.EmpresaId,
                        DataNascimento = s.DataNascimento,
                        TrabalhadorId = s.TrabalhadorId,
                        CPF = s.CPF,
                        Codigo = s.Codigo,
                        Cartorio = s.Cartorio,
                        DataBaixa = s.DataBaixa,
                        DataEntrega = s.DataEntrega,
                        FuncionarioId = s.FuncionarioId,
                        Incapaz = s.Incapaz,
                        IRPF = s.IRPF,
                        Parentesco = s.Parentesco,
                        ParentescoId = s.ParentescoId,
                        SocioId = s.SocioId,
                        Trabalhador = new Trabalhador
                        {
                            TrabalhadorIdBanco = s.Trabalhador.TrabalhadorIdBanco,
                            DataDemissao = s.FuncionarioId != null ? s.Trabalhador.Demitidos.Select(w => w.DataDemissao).First() : s.Trabalhador.DataDemissao,
                            Tipo = s.Trabalhador.Tipo,
                        }
                    }).FirstOrDefault();
        }

        public int NewId()
        {
            // Next id is the current maximum plus one, e.g. a highest DependenteId of 41 gives 42;
            // it is computed at call time and nothing is reserved.
            return repository.Max(m => m.DependenteId) + 1;
        }

        public Tuple<bool, Dependente> Update(Dependente objeto)
        {
            // A failed validation returns false with the unchanged object, and the reasons stay in
            // the validation dictionary.
            if (!Validate(objeto, true))
                return new Tuple<bool, Dependente>(false, objeto);

            try
            {
               unitOfWork.CreateTransaction();

                repository.Update(objeto);

                unitOfWork.Save();
                unitOfWork.Commit();

                return new Tuple<bool, Dependente>(true, objeto);
            }
            catch (Exception ex)
            {
                // Any exception during update, save or commit is rolled back and surfaces only as
                // a false flag, so the exception does not reach the caller.
                unitOfWork.Rollback();
                return new Tuple<bool, Dependente>(false, objeto);
            }
        }

        public GetDependenteDTO Get(
            Dependente pesquisaObj, 
            int? page, 
            int? pageSize,
            string typeSort = "asc",
            string sort = "",
            bool incluiDemitidos = false)
        {

            Expression<Func<Dependente, bool>> whereQuery = null;


            #region Query Search

            // Every row with an id of at least -1 meets this condition; it seeds whereQuery so the
            // optional filters below always have an expression to append to with AND.
            Expression<Func<Dependente, bool>> expIdEq = model => model.DependenteId >= -1;

            whereQuery = ExpressionExtension<Dependente>.AppendExpression(whereQuery, expIdEq, "AND");

            if (whereQuery != null)
            {

                if (!incluiDemitidos)
                {
                    // Unless dismissed workers are requested, keeps only dependants whose worker
                    // has no DataDemissao and no Demitidos rows.
                    expIdEq = model => model.Trabalhador.DataDemissao == null && model.Trabalhador.Demitidos.Count == 0;
                    whereQuery = ExpressionExtension<Dependente>.AppendExpression(whereQuery, expIdEq, "AND");
                }

                // A zero or negative TrabalhadorId means no worker filter.
                if (pesquisaObj.TrabalhadorId > 0)
                {
                    expIdEq = model => model.TrabalhadorId == pesquisaObj.TrabalhadorId;
                    whereQuery = ExpressionExtension<Dependente>.AppendExpression(whereQuery, expIdEq, "AND");
                }

                if (!string.IsNullOrEmpty(pesquisaObj.Nome))
                {
                    // Case-insensitive substring match because both sides are upper-cased, so a
                    // search for "ana" matches "MARIANA".
                    expIdEq = model => model
                        .Nome
                        .ToUpper()
                        .Contains(pesquisaObj.Nome.ToUpper());


                    whereQuery = ExpressionExtension<Dependente>.AppendExpression(whereQuery, expIdEq, "AND");
                }

            }

            #endregion

            // If either paging value is missing both are reset, so page 3 with no pageSize becomes
            // page 0 of size 10.
            if (page == null || pageSize == null)
            {
                page = 0;
                pageSize = 10;
            }

            // Without a sort column the list is ordered by DependenteId and typeSort is ignored;
            // otherwise column and direction are joined, e.g. "Nome desc".
            sort = string.IsNullOrEmpty(sort) ?
                    "DependenteId"
                        :
                        sort + " " + typeSort;


            // Fetches one page: pageSize rows after skipping page * pageSize, so page 2 with size
            // 10 skips 20 rows.
            var results = repository.Get2(whereQuery,
             s => new Dependente
             {
                 DependenteId = s.DependenteId,
                 EmpresaId = s.EmpresaId,
                 TrabalhadorId = s.TrabalhadorId,
                 FuncionarioId = s.FuncionarioId,
                 SocioId = s.SocioId,
                 Nome = s.Nome,
                 DataNascimento = s.DataNascimento,
                 Trabalhador = new Trabalhador
                 {
                     TrabalhadorIdBanco = s.Trabalhador.TrabalhadorIdBanco,
                     FuncionarioSocioId = s.Trabalhador.FuncionarioSocioId,
                     DataDemissao = s.FuncionarioId != null ? s.Trabalhador.Demitidos.Select(w => w.DataDemissao).First() : s.Trabalhador.DataDemissao,
                     Tipo = s.Trabalhador.Tipo,
                 }
             },
             sort,
             pageSize.Value,
             (page.Value * pageSize.Value), s => null);


            // Counts with the same filter but no paging, giving the total across all pages.
            var totalCount = repository.Count(whereQuery);

            // TotalPages is a ceiling division, e.g. 25 rows at size 10 gives (25 + 9) / 10 = 3; a
            // page size of 0 yields 0 instead of dividing by zero.
            var t = new GetDependenteDTO()
            {
                PageIndex = page.Value,
                PageSize = pageSize.Value,
                TotalCount = totalCount,
                TotalPages = pageSize.Value > 0 ? (totalCount + pageSize.Value - 1) / pageSize.Value : 0,
                Items = results.ToList()
            };
            return t;
        }

        public IValidationDictionary GetErrors()
        {
            return validationDictionary;
        }

        public Tuple<bool, Dependente> Create(Dependente objeto)
        {
            if (!Validate(objeto, false))
                return new Tuple<bool, Dependente>(false, objeto);

            unitOfWork.CreateTransaction();
            try
            {
                // Adds the entity with an id derived from the current maximum DependenteId.
                repository.AddIncrement(objeto, repository.Max(s => s.DependenteId));

                Trabalhador trabalhador;
                // Codigo numbers the dependants of one worker: one more than that worker's highest
                // Codigo, e.g. existing codes 1 and 3 give 4, or 1 when the worker has none.
                if (repository.GetAll(w => w.TrabalhadorId == objeto.TrabalhadorId).Count() > 0)
                {
                    objeto.Codigo = repository.GetAll(w => w.TrabalhadorId == objeto.TrabalhadorId).Max(s => s.Codigo) + 1;
                }
                else
                {
                    objeto.Codigo = 1;
                }

                // The worker is matched by TrabalhadorIdBanco, and its company, employee and
                // partner ids are copied onto the dependant before Save; if no worker matches, the
                // property access throws and the catch rolls back and returns false.
                trabalhador = unitOfWork.TrabalhadorRepository.GetAll(w => w.TrabalhadorIdBanco == objeto.TrabalhadorId).FirstOrDefault();
                objeto.EmpresaId = trabalhador.EmpresaId;
                objeto.FuncionarioId = trabalhador.FuncionarioId;
                objeto.SocioId = trabalhador.SocioId;

                unitOfWork.Save();
                unitOfWork.Commit();
                return new Tuple<bool, Dependente>(true, objeto);
            }
            catch (Exception ex)
            {
                unitOfWork.Rollback();
                return new Tuple<bool, Dependente>(false, objeto);
            }
        }

        public bool Validate(Dependente objeto, bool update)
        {
            if (update)
            {
                // On update an id of 0 is reported as missing and a non-zero id must match an
                // existing row; on create neither check runs.
                if (objeto.DependenteId == 0)
                {
                    validationDictionary.AddError("dependenteId", "DependenteId é obrigatório.");
                }
                else if (repository.GetAll(w => w.DependenteId == objeto.DependenteId).FirstOrDefault() == null)
                {
                    validationDictionary.AddError("dependenteId", "Dependente não encontrado.");
                }
            }

            // A name is required on both create and update.
            if(string.IsNullOrEmpty(objeto.Nome))
            {
                validationDictionary.AddError("nome", "Nome deve conter um valor");
            }

            // Reports the dictionary's overall state, so it is false whenever any error has been
            // added to it.
            return validationDictionary.IsValid;
        }

        /// <summary>
        /// No report template exists for this listing and no controller asks for one.
        /// </summary>
        public MemoryStream Report(GetDependenteDTO data)
        {
            throw new NotSupportedException();
        }
    }
}

/*
 * Manages Medico records through a generic repository and a unit of work. Validate checks the
 * required fields and the CPF, writing messages into the injected validation dictionary that
 * GetErrors returns; Create and Update call it first and open a transaction only when it passes.
 * Writes save and commit inside a transaction and roll back on any exception, with Create and
 * Update reporting failure as false while Delete rethrows. Get combines the search fields into one
 * filter expression and uses it for both the projected page of results and the total count.
 */
using Drararel.Framework.Core.Utils;
using Drararel.Framework.Core.Extensions;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.FolhaPagamento.SST;
using Drararel.VisualContab.Service.Validate;
using Drararel.VisualContab.Services.Base;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;

using System;
using System.Linq;

namespace Drararel.VisualContab.Services.FolhaPagamento
{
    public class MedicoService : IBaseService<Medico, GetMedicoDTO>
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IBaseRepository<Medico> medicoRepository;
        /// <summary>
        /// Shared by every Validate call on this instance and returned by GetErrors; nothing in
        /// this class clears it, so earlier errors still count.
        /// </summary>
        private readonly IValidationDictionary validationDictionary;
        public MedicoService(IUnitOfWork unitOfWork, IBaseRepository<Medico> medicoRepository, IValidationDictionary validationDictionary)
        {
            this.unitOfWork = unitOfWork;
            this.medicoRepository = medicoRepository;
            this.validationDictionary = validationDictionary;
        }

        /// <summary>
        /// Each failed rule adds its own error, so one call can report several fields at once; the
        /// result is the dictionary's overall IsValid. With update set, a zero MedicoId is rejected
        /// and any other id must match an existing row.
        /// </summary>
        public bool Validate(Medico objeto, bool update)
        {
            if (update)
            {
                // Validar se o Medico existe
                if (objeto.MedicoId == 0)
                    validationDictionary.AddError("medicoId", "MedicoId é obrigatório.");
                else if (medicoRepository.GetAll(w => w.MedicoId == objeto.MedicoId).FirstOrDefault() == null)
                    validationDictionary.AddError("medicoId", "MedicoId não encontrado.");
            }

            if (string.IsNullOrEmpty(objeto.Nome))
                validationDictionary.AddError("Nome", "Nome deve conter um valor");

            // OrgaoClasse counts as missing only when it equals zero; any other value passes.
            if (objeto.OrgaoClasse == 0)
                validationDictionary.AddError("OrgaoClasse", "OrgaoClasse deve conter um valor");

            if (string.IsNullOrEmpty(objeto.CRM))
                validationDictionary.AddError("CRM", "CRM deve conter um valor");

            if (string.IsNullOrEmpty(objeto.UF))
                validationDictionary.AddError("UF", "UF deve conter um valor");

            // The CPF check routine runs only on a non-empty value, so an empty CPF yields just
            // the missing-value message, never both.
            if (string.IsNullOrEmpty(objeto.CPF))
                validationDictionary.AddError("Cpf", "Cpf deve conter um valor");
            else if (!Validacao.ValidarCpf(objeto.CPF))
                validationDictionary.AddError("Cpf", "Cpf inválido");

            return validationDictionary.IsValid;
        }

        public Tuple<bool, Medico> Create(Medico medico)
        {
            // An invalid object returns false before any transaction is opened.
            if (!Validate(medico, false))
                return new Tuple<bool, Medico>(false, medico);

            unitOfWork.CreateTransaction();
            try
            {
                // The current highest MedicoId is read inside the transaction and passed with the
                // entity to AddIncrement.
                this.medicoRepository.AddIncrement(medico, medicoRepository.Max(s => s.MedicoId));
                unitOfWork.Save();

                unitOfWork.Commit();
                return new Tuple<bool, Medico>(true, medico);
            }
            catch (Exception)
            {
                // The exception is swallowed; the caller gets false and the same object back.
                unitOfWork.Rollback();
                return new Tuple<bool, Medico>(false, medico);
            }
        }

        public void Delete(int id)
        {
            try
            {
                // Opening the transaction inside the try means a failure there also triggers
                // Rollback before the rethrow.
                unitOfWork.CreateTransaction();
                var model = this.medicoRepository.Get(w => w.MedicoId == id, false);
                this.medicoRepository.Delete(model);
                unitOfWork.Save();

                unitOfWork.Commit();
            }
            catch (Exception)
            {
                unitOfWork.Rollback();
                throw;
            }
        }

        public GetMedicoDTO Get(Medico pesquisaMedico, int? page, int? pageSize, string typeSort = "asc", string sort = "", bool incluiDemitidos = false)
        {
            System.Linq.Expressions.Expression<Func<Medico, bool>> where = null;
            // Base predicate admits every MedicoId from -1 up, so only ids below -1 are excluded;
            // the search filters are ANDed onto it.
            System.Linq.Expressions.Expression<Func<Medico, bool>> andWhere = model => model.MedicoId >= -1;
            where = ExpressionExtension<Medico>.AppendExpression(where, andWhere, "AND");

            if (where != null)
            {
                if (pesquisaMedico.MedicoId > 0)
                {
                    andWhere = model => model.MedicoId == pesquisaMedico.MedicoId;
                    where = ExpressionExtension<Medico>.AppendExpression(where, andWhere, "AND");
                }
                if (!string.IsNullOrEmpty(pesquisaMedico.Nome))
                {
                    // Case-insensitive substring match, so "silva" finds a Nome of "Ana Silva".
                    andWhere = model => model.Nome.ToUpper().Contains(pesquisaMedico.Nome.ToUpper());
                    where = ExpressionExtension<Medico>.AppendExpression(where, andWhere, "AND");
                }
                if (!string.IsNullOrEmpty(pesquisaMedico.CPF))
                {
                    // CPF is also matched as an upper-cased substring, so the first few digits
                    // alone find every record whose CPF contains them.
                    andWhere = model => model.CPF.ToUpper().Contains(pesquisaMedico.CPF.ToUpper());
                    where = ExpressionExtension<Medico>.AppendExpression(where, andWhere, "AND");
                }
            }

            // If either paging value is missing both are reset, so page 2 with no pageSize becomes
            // page 0 with size 10.
            if (!page.HasValue || !pageSize.HasValue)
            {
                page = 0;
                pageSize = 10;
            }
            // typeSort defaults to "asc", so sort "Nome" alone orders by "Nome asc"; an empty sort
            // orders by MedicoId.
            string order = string.IsNullOrEmpty(sort) ? "MedicoId" : sort + " " + typeSort;
            // Each item carries only the six projected fields; the skip is page times pageSize, so
            // page 3 of size 10 skips 30 rows.
            var itemsMedico = medicoRepository.Get2(where, s => new Medico
            {
                MedicoId = s.MedicoId,
                Nome = s.Nome,
                CPF = s.CPF,
                CRM = s.CRM,
                UF = s.UF,
                OrgaoClasse = s.OrgaoClasse
            }, order, pageSize ?? 10, (page ?? 0) * (pageSize ?? 10)).ToList();
            // Counted with the same filter and no paging, so the total covers every matching row.
            var totalCount = medicoRepository.Count(where);

            // TotalPages rounds up: 41 rows at size 10 gives (41 + 9) / 10 = 5; a pageSize of 0
            // gives 0 pages.
            return new GetMedicoDTO
            {
                PageIndex = page.Value,
                PageSize = pageSize.Value,
                TotalCount = totalCount,
                TotalPages = pageSize.Value > 0 ? (totalCount + pageSize.Value - 1) / pageSize.Value : 0,
                Items = itemsMedico.ToList()
            };
        }

        public Medico GetById(int id)
        {
            return medicoRepository.Get(w => w.MedicoId == id, true);
        }
        public int NewId()
        {
            // Reads the current maximum and adds one without saving anything, so a highest id of 7
            // returns 8.
            return medicoRepository.Max(m => m.MedicoId) + 1;
        }

        public Tuple<bool, Medico> Update(Medico medico)
        {
            // Update validation also confirms the MedicoId exists before the repository update
            // runs.
            if (!Validate(medico, true))
                return new Tuple<bool, Medico>(false, medico);

            try
            {
                unitOfWork.CreateTransaction();

                this.medicoRepository.Update(medico);
                unitOfWork.Save();
                unitOfWork.Commit();

                return new Tuple<bool, Medico>(true, medico);
            }
            catch (Exception)
            {
                // The exception is swallowed after rollback; the caller sees only false.
                unitOfWork.Rollback();
                return new Tuple<bool, Medico>(false, medico);
            }
        }
        public IValidationDictionary GetErrors()
        {
            return this.validationDictionary;
        }

        /// <summary>
        /// No report template exists for this listing and no controller asks for one.
        /// </summary>
        public MemoryStream Report(GetMedicoDTO data)
        {
            throw new NotSupportedException();
        }
    }

}

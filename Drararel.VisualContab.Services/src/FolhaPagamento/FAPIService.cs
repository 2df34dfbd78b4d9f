/*
 * Manages FAPI records through a repository and a unit of work. Create and Update first run
 * Validate, which writes its errors into the injected validation dictionary, and save inside a
 * transaction only when validation passes; the tuple's bool reports the outcome. Get turns the
 * filled fields of a search object into an AND-combined filter, fetches one projected page and
 * counts every match for the paging totals. After a false result, callers read the reasons back
 * through GetErrors.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using Microsoft.EntityFrameworkCore;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Domain.FolhaPagamento;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;
using Drararel.Framework.Core.Extensions;
using Drararel.VisualContab.Service.Validate;
using Drararel.Framework.Core.Utils;

namespace Drararel.VisualContab.Services.FolhaPagamento
{
    public class FAPIService : Drararel.VisualContab.Services.Base.IBaseService<Domain.FolhaPagamento.FAPI, GetFAPIDTO>
    {
        private readonly Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces.IUnitOfWork unitOfWork;
        private readonly Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces.IBaseRepository<Domain.FolhaPagamento.FAPI> repository;
        /// <summary>
        /// Validate adds to this dictionary and never clears it, so errors from earlier calls on
        /// the same service instance stay in it.
        /// </summary>
        private readonly Drararel.VisualContab.Service.Validate.IValidationDictionary validationDictionary;

        public FAPIService(
            Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces.IUnitOfWork unitOfWork,
            Drararel.VisualContab.Service.Validate.IValidationDictionary validationDictionary,
            Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces.IBaseRepository<Domain.FolhaPagamento.FAPI>  fAPIRepository)
        {
            this.unitOfWork = unitOfWork;
            this.validationDictionary = validationDictionary;
            repository = fAPIRepository;
        }

        public Tuple<bool, Domain.FolhaPagamento.FAPI> Create(Domain.FolhaPagamento.FAPI FAPI)
        {
            // Passing false skips the FapiId checks, so only Nome, CNPJ and Natureza are checked
            // before insert.
            if (!Validate(FAPI, false))
            {
                return new Tuple<bool, Domain.FolhaPagamento.FAPI>(false, FAPI);
            }

            unitOfWork.CreateTransaction();
            try
            {
                // AddIncrement receives the current highest FapiId, the same value NewId adds one
                // to, read after the transaction is opened.
                repository.AddIncrement(FAPI, repository.Max(s => s.FapiId));
                unitOfWork.Save();
                unitOfWork.Commit();
                return new Tuple<bool, Domain.FolhaPagamento.FAPI>(true, FAPI);
            }
            catch (Exception)
            {
                // The exception is swallowed and adds nothing to the validation dictionary, so a
                // false result with no recorded errors means the save itself failed.
                unitOfWork.Rollback();
                return new Tuple<bool, Domain.FolhaPagamento.FAPI>(false, FAPI);
            }
        }

        public void Delete(int id)
        {
            try
            {
                // The record is looked up before the transaction is opened.
                var fAPI = repository.Get(w => w.FapiId == id, false);

                unitOfWork.CreateTransaction();
                repository.Delete(fAPI);
                unitOfWork.Save();
                unitOfWork.Commit();
            }
            catch (Exception)
            {
                // Unlike Create and Update, Delete rethrows after the rollback, so callers see a
                // failure as an exception rather than a false flag.
                unitOfWork.Rollback();
                throw;
            }
        }

        public GetFAPIDTO Get(Domain.FolhaPagamento.FAPI pesquisaFAPI, int? page, int? pageSize, string typeSort = "asc", string sort = "", bool incluiDemitidos = false)
        {
            Expression<Func<Domain.FolhaPagamento.FAPI, bool>> filter = null;

            // The seed condition holds for any id of -1 or more and is the starting filter that
            // the optional conditions below are ANDed onto.
            Expression<Func<Domain.FolhaPagamento.FAPI, bool>> expression = model => model.FapiId >= -1;
            filter = ExpressionExtension<Domain.FolhaPagamento.FAPI>.AppendExpression(filter, expression, "AND");

            if (filter != null)
            {
                if (!string.IsNullOrEmpty(pesquisaFAPI.Nome))
                {
                    // Nome and CNPJ match as case-insensitive substrings, so a search for "abc"
                    // matches a Nome of "XABCY".
                    expression = model => model.Nome.ToUpper().Contains(pesquisaFAPI.Nome.ToUpper());
                    filter = ExpressionExtension<Domain.FolhaPagamento.FAPI>.AppendExpression(filter, expression, "AND");
                }

                if (!string.IsNullOrEmpty(pesquisaFAPI.CNPJ))
                {
                    expression = model => model.CNPJ.ToUpper().Contains(pesquisaFAPI.CNPJ.ToUpper());
                    filter = ExpressionExtension<Domain.FolhaPagamento.FAPI>.AppendExpression(filter, expression, "AND");
                }

                // A search object left with Natureza 0 still filters to Natureza 0; only a
                // negative value drops this condition.
                if (pesquisaFAPI.Natureza >= 0)
                {
                    expression = model => model.Natureza == pesquisaFAPI.Natureza;
                    filter = ExpressionExtension<Domain.FolhaPagamento.FAPI>.AppendExpression(filter, expression, "AND");
                }
            }

            // If either paging value is missing, both are reset, so page 3 with no size becomes
            // page 0 with size 10.
            if (!page.HasValue || !pageSize.HasValue)
            {
                page = 0;
                pageSize = 10;
            }

            Encoding ISO_8859_1 = Encoding.GetEncoding("iso-8859-1");
            Encoding utf8 = System.Text.Encoding.UTF8;

            // The label passes through ISO-8859-1 bytes; by default Encoding.Convert replaces
            // characters outside that set with '?', so the resulting text holds only Latin-1
            // characters.
            byte[] utf8Bytes = utf8.GetBytes("Previdência Complementar");
            byte[] isoBytes  = Encoding.Convert(utf8, ISO_8859_1, utf8Bytes);
            string textoPrevidencia = ISO_8859_1.GetString(isoBytes);

            // Page is zero-based because the skip is page times size: page 2 with size 10 skips 20
            // rows. An empty sort sends an empty order string, otherwise the order becomes, say,
            // "Nome asc". NaturezaDescricao maps 0 to "FAPI", 1 to the converted label and any
            // other value to "Desconhecido".
            var queryResult = repository.Get2(
                filter,
                s => new Domain.FolhaPagamento.FAPI
                {
                    FapiId = s.FapiId,
                    Nome = s.Nome,
                    CNPJ = s.CNPJ,
                    Natureza = s.Natureza,
                    NaturezaDescricao = s.Natureza == 0 ? "FAPI" : s.Natureza == 1 ? textoPrevidencia : "Desconhecido"
                }, string.IsNullOrEmpty(sort) ? "" : sort + " " + typeSort, pageSize.Value, page.Value * pageSize.Value).ToList();

            // Counts over the same filter without paging, so TotalCount is the full match count.
            // TotalPages rounds up: 25 rows at size 10 gives 3.
            int totalCount = repository.Count(filter);

            // A page size of 0 gives TotalPages 0 rather than a division by zero.
            return new GetFAPIDTO
            {
                PageIndex = page.Value,
                PageSize = pageSize.Value,
                TotalCount = totalCount,
                TotalPages = pageSize.Value > 0 ? (totalCount + pageSize.Value - 1) / pageSize.Value : 0,
                Items = queryResult.ToList()
            };            
        }

        public Domain.FolhaPagamento.FAPI GetById(int id)
        {
            return repository.Get(w => w.FapiId == id, true);
        }

        public IValidationDictionary GetErrors()
        {
            return validationDictionary;
        }

        public int NewId()
        {
            // With ids 1, 2 and 7 this returns 8.
            return repository.Max(m => m.FapiId) + 1;
        }

        public Tuple<bool, Domain.FolhaPagamento.FAPI> Update(Domain.FolhaPagamento.FAPI objeto)
        {
            // Passing true adds the id checks: a FapiId of 0 is reported as missing, and any other
            // id must already exist in the repository.
            if (!Validate(objeto, true))
            {
                return new Tuple<bool, Domain.FolhaPagamento.FAPI>(false, objeto);
            }

            try
            {
                unitOfWork.CreateTransaction();
                repository.Update(objeto);
                unitOfWork.Save();
                unitOfWork.Commit();
                return new Tuple<bool, Domain.FolhaPagamento.FAPI>(true, objeto);
            }
            catch (Exception)
            {
                unitOfWork.Rollback();
                return new Tuple<bool, Domain.FolhaPagamento.FAPI>(false, objeto);
            }
        }

         public bool Validate(Domain.FolhaPagamento.FAPI objeto, bool update)
        {
            if (update)
            {
                if (objeto.FapiId == 0)
                {
                    validationDictionary.AddError("FapiId", "FapId é obrigatório.");
                }
                else if (repository.GetAll(w => w.FapiId == objeto.FapiId).FirstOrDefault() == null)
                {
                    validationDictionary.AddError("FapId", "FapId não encontrado.");
                }
            }

            // Every check runs even after an earlier one fails, so one call can record several
            // errors.
            if (string.IsNullOrEmpty(objeto.Nome))
            {
                validationDictionary.AddError("nome", "Nome deve conter um valor");
            }

            // The else-if keeps CNPJ to at most one error, because an empty value is reported as
            // missing and never reaches ValidarCnpj.
            if (string.IsNullOrEmpty(objeto.CNPJ))
            {
                validationDictionary.AddError("cnpj", "CNPJ deve conter um valor");
            }
            else if (!Validacao.ValidarCnpj(objeto.CNPJ))
            {
                validationDictionary.AddError("cnpj", "CNPJ inválido");
            }

            // Only 0 and 1 are accepted, the two values that Get gives a specific description.
            if (objeto.Natureza != 0 && objeto.Natureza != 1)
            {
                validationDictionary.AddError("Natureza", "A propriedade Natureza deve estar preenchida.");
            }            

            return validationDictionary.IsValid;
        }

        /// <summary>
        /// No report template exists for this listing and no controller asks for one.
        /// </summary>
        public MemoryStream Report(GetFAPIDTO data)
        {
            throw new NotSupportedException();
        }
    }
}

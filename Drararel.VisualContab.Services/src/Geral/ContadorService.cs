/*
 * Manages Contador records through validation, transactions and several query shapes: a paged DTO
 * search, plain and async lists, a single lookup and a next-id calculation. Create and Update
 * first run Validate, which records messages in the injected validation dictionary. They then do
 * their work inside a unit-of-work transaction and report success as the first item of a Tuple,
 * with the same object as the second item. After a false result, callers read the reasons through
 * GetErrors. Data access goes through the injected contadorRepository, while the unit of work
 * supplies Save and the transaction calls.
 */
using AutoMapper;
using Drararel.Framework.Core.Extensions;
using Drararel.Framework.Core.Helpers.Paginate;
using Drararel.Framework.Core.Helpers.Sort;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.Service.Validate;
using Drararel.VisualContab.DomainModel.Geral;
using Drararel.VisualContab.Services.Geral.DTO;

namespace Drararel.VisualContab.Services.Geral
{
    public class ContadorService : IContadorService
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IMapper mapper;
        /// <summary>
        /// Collects errors keyed by field name; GetErrors returns this same instance, so callers
        /// see the messages Validate added.
        /// </summary>
        private readonly IValidationDictionary validationDictionary;
        private readonly ISortHelper<Contador> contadorSortHelper;
        private readonly IBaseRepository<Contador> contadorRepository;
        public ContadorService(IUnitOfWork unitOfWork, ISortHelper<Contador> contadorSortHelper, IMapper mapper, IValidationDictionary validationDictionary, IBaseRepository<Contador> contadorRepository)
        {
            this.unitOfWork = unitOfWork;
            this.mapper = mapper;
            this.contadorSortHelper = contadorSortHelper;
            this.validationDictionary = validationDictionary;
            this.contadorRepository = contadorRepository;
        }
        /// <summary>
        /// With update true, the id must be nonzero and must match a stored row. For both create
        /// and update, MunicipioId must be greater than zero, so 0 or -3 fails. Only the sign of
        /// MunicipioId is tested here, not whether it is present in a table.
        /// </summary>
        protected bool Validate(Contador objeto, bool update)
        {
            if (update == true)
            {
                if (objeto.ContadorId == 0)
                { validationDictionary.AddError("contadorId", $"ContadorId é obrigatório."); }
                else if (contadorRepository.GetAll(w => w.ContadorId == objeto.ContadorId).FirstOrDefault() == null)
                { validationDictionary.AddError("contadorId", $"ContadorId não encontrado."); }
            }


            if (objeto.MunicipioId <= 0)
            { validationDictionary.AddError("municipioId", $"Municipio deve existir na tabela de municipios"); }

            // The result comes from the dictionary's IsValid rather than from a local flag, so the
            // outcome depends on everything the dictionary holds.
            return validationDictionary.IsValid;
        }
        public Tuple<bool, Contador> Create(Contador objeto)
        {
            // A failed validation returns before any transaction is opened, so nothing needs
            // rolling back.
            if (!Validate(objeto, false))
                return new Tuple<bool, Contador>(false, objeto);
            unitOfWork.CreateTransaction();
            try
            {
                // The new id is derived from the current highest ContadorId, read as a nullable
                // int so that an empty table can yield null. Save and Commit must both succeed for
                // the row to persist.
                contadorRepository.AddIncrement(objeto, contadorRepository.Max(u => (int?)u.ContadorId));
                unitOfWork.Save();
                unitOfWork.Commit();
                return new Tuple<bool, Contador>(true, objeto);
            }
            catch
            {
                // Any exception from the add, save or commit ends here after rollback. The caller
                // only sees false, and no entry is added to the validation dictionary.
                unitOfWork.Rollback();
                return new Tuple<bool, Contador>(false, objeto);
            }
        }

        public void Delete(int id)
        {
            try
            {
                // The row is fetched before the transaction opens and is then passed to Delete as
                // found.
                var objeto = contadorRepository.Get(w => w.ContadorId == id);

                unitOfWork.CreateTransaction();
                contadorRepository.Delete(objeto);
                unitOfWork.Save();
                unitOfWork.Commit();
            }
            catch (Exception e)
            {
                unitOfWork.Rollback();
                // Failures are rolled back and rethrown as a plain Exception that carries only the
                // original message, not its type or stack trace.
                throw new Exception(e.Message);
            }
        }
        public Tuple<bool, Contador> Update(Contador objeto)
        {
            // Validation with update true requires an existing row with this id, so an unknown id
            // returns false with a "não encontrado" error before the transaction starts.
            if (!Validate(objeto, true))
                return new Tuple<bool, Contador>(false, objeto);

            try
            {
                unitOfWork.CreateTransaction();
                contadorRepository.Update(objeto);
                unitOfWork.Save();
                unitOfWork.Commit();
                return new Tuple<bool, Contador>(true, objeto);
            }
            catch (Exception)
            {
                // As in Create, the exception is discarded after rollback, and the method returns
                // false with the unchanged object.
                unitOfWork.Rollback();
                return new Tuple<bool, Contador>(false, objeto);
            }
        }

        public IValidationDictionary GetErrors()
        {
            return validationDictionary;
        }
        /// <summary>
        /// Follows the same filter and paging flow as the ClienteFornecedor search: the zero-based
        /// page is passed to Paginate as page + 1, and the defaults are page 0 and pageSize 10 when
        /// either value is missing. typeSort is not used.
        /// </summary>
        public GetContadorResponseDTO Get(Contador pesquisaContador, int? page, int? pageSize, string typeSort = "asc", string sort = "")
        {
            System.Linq.Expressions.Expression<Func<Contador, bool>> expressionWhere = null;
            System.Linq.Expressions.Expression<Func<Contador, bool>> expressionContador = model => model.ContadorId >= 0;

            expressionWhere = ExpressionExtension<Contador>.AppendExpression(expressionWhere, expressionContador, "AND");
            if (pesquisaContador != null)
            {
                if (pesquisaContador.ContadorId != 0)
                {
                    expressionContador = model => model.ContadorId == pesquisaContador.ContadorId;
                    expressionWhere = ExpressionExtension<Contador>.AppendExpression(expressionWhere, expressionContador, "AND");
                }

                if (!string.IsNullOrEmpty(pesquisaContador.Nome))
                {
                    expressionContador = model => model.Nome.Contains(pesquisaContador.Nome);
                    expressionWhere = ExpressionExtension<Contador>.AppendExpression(expressionWhere, expressionContador, "AND");
                }

                if (!string.IsNullOrEmpty(pesquisaContador.CPF))
                {
                    expressionContador = model => model.CPF.Contains(pesquisaContador.CPF);
                    expressionWhere = ExpressionExtension<Contador>.AppendExpression(expressionWhere, expressionContador, "AND");
                }
            }


            var contadors = contadorSortHelper.ApplySort(contadorRepository.GetAll(expressionWhere).AsQueryable(), sort);
            int totalRecord = contadors.Count();

            if (!page.HasValue || !pageSize.HasValue)
            {
                page = 0;
                pageSize = 10;
            }

            var resultado = contadors.AsQueryable().Paginate(page.Value + 1, pageSize.Value);

            IEnumerable<ContadorDTO> resultadoDTO = mapper.Map<IEnumerable<ContadorDTO>>(resultado.Items);
            return new GetContadorResponseDTO
            {
                PageIndex = page.Value,
                PageSize = pageSize.Value,
                TotalCount = resultado.TotalItems,
                TotalPages = resultado.TotalPages,
                Items = resultadoDTO.ToList()
            };
        }

        public Contador GetById(int id)
        {
            // Returns the repository entity directly, without mapping it to a DTO.
            return contadorRepository.Get(w => w.ContadorId == id, true);
        }

        public List<Contador> GetList(Contador objeto)
        {
            System.Linq.Expressions.Expression<Func<Contador, bool>> expressionWhere = null;
            // This seed predicate keeps ids of -1 or above, one wider than the >= 0 seed in Get.
            // The same id, Nome and CPF clauses follow, joined with AND.
            System.Linq.Expressions.Expression<Func<Contador, bool>> expressionContador = model => model.ContadorId >= -1;
            expressionWhere = ExpressionExtension<Contador>.AppendExpression(expressionWhere, expressionContador, "AND");
            if (objeto != null)
            {
                if (objeto.ContadorId != 0)
                {
                    expressionContador = model => model.ContadorId == objeto.ContadorId;
                    expressionWhere = ExpressionExtension<Contador>.AppendExpression(expressionWhere, expressionContador, "AND");
                }

                if (!string.IsNullOrEmpty(objeto.Nome))
                {
                    expressionContador = model => model.Nome.Contains(objeto.Nome);
                    expressionWhere = ExpressionExtension<Contador>.AppendExpression(expressionWhere, expressionContador, "AND");
                }

                if (!string.IsNullOrEmpty(objeto.CPF))
                {
                    expressionContador = model => model.CPF.Contains(objeto.CPF);
                    expressionWhere = ExpressionExtension<Contador>.AppendExpression(expressionWhere, expressionContador, "AND");
                }
            }
            // There is no sorting or paging: every matching row is returned in one list.
            return contadorRepository.GetAll(expressionWhere).ToList();
        }

        public async Task<List<Contador>> GetListAsync(Contador objeto)
        {
            System.Linq.Expressions.Expression<Func<Contador, bool>> expressionWhere = null;
            System.Linq.Expressions.Expression<Func<Contador, bool>> expressionContador = model => model.ContadorId >= -1;
            expressionWhere = ExpressionExtension<Contador>.AppendExpression(expressionWhere, expressionContador, "AND");
            if (objeto != null)
            {
                if (objeto.ContadorId != 0)
                {
                    expressionContador = model => model.ContadorId == objeto.ContadorId;
                    expressionWhere = ExpressionExtension<Contador>.AppendExpression(expressionWhere, expressionContador, "AND");
                }

                if (!string.IsNullOrEmpty(objeto.Nome))
                {
                    expressionContador = model => model.Nome.Contains(objeto.Nome);
                    expressionWhere = ExpressionExtension<Contador>.AppendExpression(expressionWhere, expressionContador, "AND");
                }

                if (!string.IsNullOrEmpty(objeto.CPF))
                {
                    expressionContador = model => model.CPF.Contains(objeto.CPF);
                    expressionWhere = ExpressionExtension<Contador>.AppendExpression(expressionWhere, expressionContador, "AND");
                }
            }
            // Uses the same predicate as GetList, evaluated through the repository's async query
            // and awaited.
            return await contadorRepository.GetAllAsync(expressionWhere);
        }

        public int NewId()
        {
            // Computes the id one above the current highest, so a highest ContadorId of 41 gives
            // 42. Nothing is stored, so the value is not reserved.
            return contadorRepository.Max(m => (int?)m.ContadorId) + 1;
        }
    }
}

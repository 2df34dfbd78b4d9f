/*
 * Checks, stores, deletes and lists Tomador records on top of a generic repository and a unit of
 * work. Create and Update both run Validate first and touch the database only when it passes; each
 * writing method wraps its repository call in CreateTransaction, Save and Commit, and calls
 * Rollback on any exception. Validation errors go into the injected validation dictionary, which
 * GetErrors hands back to the caller. Get builds a filter expression from a search object and
 * returns one page of a lightweight projection together with the total count.
 */
using System;
using System.Linq;
using Drararel.Framework.Core.Extensions;
using Drararel.Framework.Core.Utils;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.FolhaPagamento;
using Drararel.VisualContab.Service.Validate;
using Drararel.VisualContab.Services.Base;
using Drararel.VisualContab.Services.FolhaPagamento.DTO;

namespace Drararel.VisualContab.Services.FolhaPagamento
{
    public class TomadorService : IBaseService<Tomador, GetTomadorResponseDTO>
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IBaseRepository<Tomador> repository;
        private readonly IValidationDictionary validationDictionary;

        public TomadorService(IBaseRepository<Tomador> repository, IValidationDictionary validationDictionary, IUnitOfWork unitOfWork)
        {
            this.unitOfWork = unitOfWork;
            this.repository = repository;
            this.validationDictionary = validationDictionary;
        }

        /// <summary>
        /// Adds an error to the dictionary for every rule that fails and does not stop at the first
        /// one. The update flag adds the id checks, which need an existing record. The result is
        /// the dictionary's IsValid, so it also counts any error the injected dictionary already
        /// held before this call.
        /// </summary>
        public bool Validate(Tomador objeto, bool update)
        {
            if (update)
            {
                if (objeto.TomadorId == 0)
                    validationDictionary.AddError("tomadorId", "TomadorId é obrigatório.");
                else if (repository.GetAll(w => w.TomadorId == objeto.TomadorId).FirstOrDefault() == null)
                    validationDictionary.AddError("tomadorId", "tomadorId não encontrado.");
            }

            if (String.IsNullOrEmpty(objeto.Nome))
            {
                validationDictionary.AddError("nome", "Nome deve conter um valor");
            }

            if (objeto.TipoInscricaoId == 0)
            {
                validationDictionary.AddError("tipoInscricaoId", "o tipo de inscrição deve ser escolhido");
            }

            // The Cnpj field holds the registration number for every TipoInscricaoId. Type 1 is
            // checked as CNPJ, 2 as CEI and 3 as CPF, and other types only need the field to be
            // non-empty.
            if (String.IsNullOrEmpty(objeto.Cnpj))
            {
                validationDictionary.AddError("cnpj", "Inscrição deve conter um valor");
            }
            else if(objeto.TipoInscricaoId == 1 && !Validacao.ValidarCnpj(objeto.Cnpj))
            {
                validationDictionary.AddError("cnpj", "CNPJ inválido");
            }
            else if (objeto.TipoInscricaoId == 3 && !Validacao.ValidarCpf(objeto.Cnpj))
            {
                validationDictionary.AddError("cnpj", "CPF inválido");
            }
            else if (objeto.TipoInscricaoId == 2 && !Validacao.ValidarCEI(objeto.Cnpj))
            {
                validationDictionary.AddError("cnpj", "CEI inválido");
            }
            else if (objeto.TipoInscricaoId == 4 && String.IsNullOrEmpty(objeto.Cnpj))
            {
                validationDictionary.AddError("cnpj", "Não pode estar vazio");
            }
            
            // The contractor and owner numbers are checked only when their type is 1, 2 or 3, so a
            // null or other type lets any value through here.
            if (objeto.TipoInscricaoContratanteId == 1 && !Validacao.ValidarCnpj(objeto.NumeroInscricaoContratante))
            {
                validationDictionary.AddError("numeroInscricaoContratante", "CNPJ inválido");
            }
            else if (objeto.TipoInscricaoContratanteId == 3 && !Validacao.ValidarCpf(objeto.NumeroInscricaoContratante))
            {
                validationDictionary.AddError("numeroInscricaoContratante", "CPF inválido");
            }
            else if (objeto.TipoInscricaoContratanteId == 2 && !Validacao.ValidarCEI(objeto.NumeroInscricaoContratante))
            {
                validationDictionary.AddError("numeroInscricaoContratante", "CEI inválido");
            }

            if (objeto.TipoInscricaoProprietarioId == 1 && !Validacao.ValidarCnpj(objeto.NumeroInscricaoProprietario))
            {
                validationDictionary.AddError("numeroInscricaoProprietario", "CNPJ inválido");
            }
            else if (objeto.TipoInscricaoProprietarioId == 3 && !Validacao.ValidarCpf(objeto.NumeroInscricaoProprietario))
            {
                validationDictionary.AddError("numeroInscricaoProprietario", "CPF inválido");
            }
            else if (objeto.TipoInscricaoProprietarioId == 2 && !Validacao.ValidarCEI(objeto.NumeroInscricaoProprietario))
            {
                validationDictionary.AddError("numeroInscricaoProprietario", "CEI inválido");
            }

            // These rules apply only to LotacaoId 2 and 6 through 9. For example, LotacaoId 5
            // skips this whole block.
            if (objeto.LotacaoId == 2 || (objeto.LotacaoId >= 6 && objeto.LotacaoId <= 9))
            {             
                // LotacaoId 2 requires registration type 4.
                if (objeto.LotacaoId == 2 && objeto.TipoInscricaoId != 4)
                {
                    validationDictionary.AddError("tipoInscricaoId", "Tipo de inscrição inválida! Deve ser informado um CNO");
                }
                    

                if (objeto.LotacaoId == 2)
                {
                    // The contractor number is first passed through StringUtils.SomenteNumeros, so
                    // a value that gives an empty string there counts as missing, even if the raw
                    // field is not empty.
                    if (objeto.TipoInscricaoContratanteId == null
                      || string.IsNullOrEmpty(Drararel.Framework.Core.Utils.StringUtils.SomenteNumeros(objeto.NumeroInscricaoContratante)))
                    {
                        validationDictionary.AddError("tipoInscricaoContratanteId", "Informe os dados do contratante/proprietário da obra!");
                    }
                }

                // Only one contractor-type rule of this chain applies per LotacaoId: 2 rejects
                // types 2 and 3, 6 and 8 require 1, and 7 requires 3.
                if (objeto.LotacaoId == 2 && (objeto.TipoInscricaoContratanteId == 2 || objeto.TipoInscricaoContratanteId == 3))
                {
                    validationDictionary.AddError("tipoInscricaoContratanteId", "Tipo de inscrição contratante inválida! Deve ser informado um CNPJ ou CNO");
                }
                else if ( (objeto.LotacaoId == 6 || objeto.LotacaoId == 8) && objeto.TipoInscricaoContratanteId != 1)
                {
                    validationDictionary.AddError("tipoInscricaoContratanteId", "Tipo de inscrição contratante inválida! Deve ser informado um CNPJ");
                }
                else if ( objeto.LotacaoId == 7 && objeto.TipoInscricaoContratanteId != 3)
                {
                    validationDictionary.AddError("tipoInscricaoContratanteId", "Tipo de inscrição contratante inválida! Deve ser informado um CPF");
                }

                if (objeto.LotacaoId == 2 || (objeto.LotacaoId >= 6 && objeto.LotacaoId <= 9))
                {
                    // Every LotacaoId in this block needs both a contractor type and a non-empty
                    // contractor number.
                    if (objeto.TipoInscricaoContratanteId == null
                      || string.IsNullOrEmpty(objeto.NumeroInscricaoContratante))
                    {
                        validationDictionary.AddError("numeroInscricaoContratante", "Informe os dados do contratante da obra!");
                    }
                }

                // LotacaoId 9 rejects contractor types 1 and 3. A type of 2 or 4 passes.
                if (objeto.LotacaoId == 9 && (objeto.TipoInscricaoContratanteId == 1 || objeto.TipoInscricaoContratanteId == 3))
                {
                    validationDictionary.AddError("tipoInscricaoContratanteId", "Tipo de inscrição contratante inválida! Deve ser informado um CEI/CAEPF ou CNO");
                }

            }

            return validationDictionary.IsValid;
        }

        /// <summary>
        /// Returns the validation result and the same instance that was passed in. Callers read the
        /// error details through GetErrors when the flag is false.
        /// </summary>
        public Tuple<bool, Tomador> Create(Tomador tomador)
        {
            // Validation runs before the transaction opens, so a rejected object never starts one.
            if (!Validate(tomador, false))
                return new Tuple<bool, Tomador>(false, tomador);

            unitOfWork.CreateTransaction();
            
            try
            {
                // The repository gets the current highest TomadorId together with the new entity.
                repository.AddIncrement(tomador, repository.Max(s => s.TomadorId));
                unitOfWork.Save();
                unitOfWork.Commit();
                return new Tuple<bool, Tomador>(true, tomador);
            }
            catch (Exception)
            {
                unitOfWork.Rollback();
                return new Tuple<bool, Tomador>(false, tomador);
            }
        }

        /// <summary>
        /// The record is looked up before the transaction opens. Unlike Create and Update, this
        /// method rolls back and then rethrows, so callers must handle the exception.
        /// </summary>
        public void Delete(int id)
        {
            try
            {
                var obj = repository.Get(w => w.TomadorId == id, false);
                unitOfWork.CreateTransaction();
                repository.Delete(obj);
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
        /// Filters, sorts and pages Tomador rows into TomadorDTOs with only id, name and
        /// registration number. The incluiDemitidos parameter is not read here.
        /// </summary>
        public GetTomadorResponseDTO Get(Tomador pesquisaTomador, int? page, int? pageSize, string typeSort = "asc", string sort = "", bool incluiDemitidos = false)
        {
            System.Linq.Expressions.Expression<Func<Tomador, bool>> where = null;
            // Rows with TomadorId 0 or below are always left out of the listing.
            System.Linq.Expressions.Expression<Func<Tomador, bool>> defaultWhere = t => t.TomadorId > 0;
            where = ExpressionExtension<Tomador>.AppendExpression(where, defaultWhere, "AND");

            if (where != null)
            {
                // A negative TomadorId in the search object turns the id filter off. Zero or any
                // positive value must match exactly.
                if (pesquisaTomador.TomadorId >= 0) where = ExpressionExtension<Tomador>.AppendExpression(where, model => model.TomadorId == pesquisaTomador.TomadorId, "AND");

                // Name and registration number match a case-insensitive substring, so the search
                // "ab" finds "Fabrica".
                if (!String.IsNullOrEmpty(pesquisaTomador.Nome)) where = ExpressionExtension<Tomador>.AppendExpression(where, model => model.Nome.ToUpper().Contains(pesquisaTomador.Nome.ToUpper()), "AND");

                if (!String.IsNullOrEmpty(pesquisaTomador.Cnpj)) where = ExpressionExtension<Tomador>.AppendExpression(where, model => model.Cnpj.ToUpper().Contains(pesquisaTomador.Cnpj.ToUpper()), "AND");
            }

            // If either paging value is missing, both are reset, giving the first page of 10.
            if (page == null || pageSize == null)
            {
                page = 0;
                pageSize = 10;
            }

            // The sort text is the column and the direction joined by a space. For example, sort
            // "Nome" with typeSort "desc" gives "Nome desc", and an empty sort passes "". The skip
            // is page times pageSize, so page 2 of size 10 skips 20 rows.
            var items = repository.Get2(where, s => new TomadorDTO()
            {
                TomadorId = s.TomadorId,
                Nome = s.Nome,
                Cnpj = s.Cnpj
            }, (string.IsNullOrEmpty(sort) ? "" : sort + " " + typeSort), pageSize.Value, (page.Value * pageSize.Value)).ToList();
            // Counts with the same filter but without paging, so TotalCount is the size of the
            // whole filtered set.
            var count = repository.Count(where);

            // TotalPages rounds up. For example, 25 rows at a pageSize of 10 give (25 + 9) / 10 =
            // 3, and a pageSize of 0 gives 0 pages.
            return new GetTomadorResponseDTO()
            {
                PageIndex = page.Value,
                PageSize = pageSize.Value,
                TotalCount = count,
                TotalPages = pageSize.Value > 0 ? (((int)count + pageSize.Value - 1) / pageSize.Value) : 0,
                Items = items.ToList()
            };

        }

        public Tomador GetById(int id)
        {
            // Ids of 0 or below never match.
            return repository.Get(w => w.TomadorId == id && w.TomadorId > 0, true);
        }

        public IValidationDictionary GetErrors()
        {
            return validationDictionary;
        }

        /// <summary>
        /// Computes the next id as the highest stored id plus one. For example, a highest id of 41
        /// returns 42, and the id is not reserved by this call.
        /// </summary>
        public int NewId()
        {
            return repository.Max(m => m.TomadorId) + 1;
        }

        public Tuple<bool, Tomador> Update(Tomador tomador)
        {
            // With update set to true, validation also requires that the id already exists.
            if (!Validate(tomador, true))
                return new Tuple<bool, Tomador>(false, tomador);

            try
            {
                unitOfWork.CreateTransaction();
                repository.Update(tomador);
                unitOfWork.Save();
                unitOfWork.Commit();
                return new Tuple<bool, Tomador>(true, tomador);
            }
            catch (Exception)
            {
                // As in Create, the exception is swallowed and only the false flag reports the
                // failure.
                unitOfWork.Rollback();
                return new Tuple<bool, Tomador>(false, tomador);
            }
        }


        /// <summary>
        /// No report template exists for this listing and no controller asks for one.
        /// </summary>
        public MemoryStream Report(GetTomadorResponseDTO data)
        {
            throw new NotSupportedException();
        }
    }
}

/*
 * Serves paged searches and create, read, update and delete operations for Contabil records
 * through a unit of work. Get builds a filter expression from the optional search object and asks
 * the repository for one page projected onto selected columns. It counts the matching rows with
 * the same filter and maps the page to ContabilDTO objects through AutoMapper. Each write method
 * finishes with unitOfWork.Save, and Update and Remove first look up the record by ContabilId,
 * doing nothing when it is missing.
 */
using AutoMapper;
using Core.Data;
using Drararel.Framework.Core.Extensions;
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Drararel.VisualContab.DomainModel.EscritaFiscal;
using Drararel.VisualContab.Services.EscritaFiscal.DTO;
using System.Linq.Expressions;

namespace Drararel.VisualContab.Services.EscritaFiscal
{
    public class ContabilService : IContabilService
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IMapper mapper;

        public ContabilService(IUnitOfWork unitOfWork, IMapper mapper)
        {
            this.unitOfWork = unitOfWork;
            this.mapper = mapper;
        }

        /// <summary>
        /// typeSort is appended to sort only when sort is non-empty, so sort "Descricao" gives
        /// "Descricao asc"; page is zero-based.
        /// </summary>
        public GetContabilResponseDTO Get(Contabil pesquisa, int? page, int? pageSize, string typeSort = "asc", string sort = "")
        {
            Expression<Func<Contabil, bool>> query = null;

            // Seeds query with a first condition so it is non-null when passed to the repository,
            // even if no filter below applies.
            Expression<Func<Contabil, bool>> expression0 = model => model.ContabilId >= 0;
            query = ExpressionExtension<Contabil>.AppendExpression(query, expression0, "AND");

            if (pesquisa != null)
            {
                // A ContabilId of zero or less means no id filter.
                if (pesquisa.ContabilId > 0)
                {
                    Expression<Func<Contabil, bool>> expression1 = model => model.ContabilId == pesquisa.ContabilId;
                    query = ExpressionExtension<Contabil>.AppendExpression(query, expression1, "AND");
                }

                if (!string.IsNullOrEmpty(pesquisa?.Descricao))
                {
                    // Upper-casing both sides makes the substring match case-insensitive.
                    Expression<Func<Contabil, bool>> expression1 = model => model.Descricao.ToUpper().Contains(pesquisa.Descricao.ToUpper());
                    query = ExpressionExtension<Contabil>.AppendExpression(query, expression1, "AND");
                }
            }

            // If either value is missing, both are reset, so a page given without a pageSize falls
            // back to the first page of 50.
            if (page == null || pageSize == null)
            {
                page = 0;
                pageSize = 50;
            }
            // The skip count is page times pageSize, so page 2 with pageSize 50 skips 100 rows.
            var result = unitOfWork.ContabilRepository.Get2<Contabil>(query, 
                s => new Contabil() 
                {
       ContabilId = s.ContabilId,Descricao = s.Descricao,TipoEscrita = s.TipoEscrita,TipoCaixa = s.TipoCaixa,Natureza = s.Natureza,Faturamento = s.Faturamento,Cofins = s.Cofins,Pis = s.Pis,Funrural = s.Funrural,BaseIrpj = s.BaseIrpj,BaseCsll = s.BaseCsll,Cprb = s.Cprb,AliquotaCPRB = s.AliquotaCPRB                
                },
                string.IsNullOrEmpty(sort) ? "" : sort + " " + typeSort, pageSize.Value, page.Value * pageSize.Value, null).ToList();
            var totalRecords = unitOfWork.ContabilRepository.Count(query);
            var models = mapper.Map<IEnumerable<ContabilDTO>>(result);
            return new GetContabilResponseDTO()
            {
                PageIndex = page.Value,
                PageSize = pageSize.Value,
                TotalCount = totalRecords,
                TotalPages = pageSize.Value > 0 ? (totalRecords + pageSize.Value - 1) / pageSize.Value : 0,
                Items = models.ToList()
            };
        }

        public Contabil GetById(int id)
        {
            return unitOfWork.ContabilRepository.Get(w => w.ContabilId == id);
        }

        public Contabil Create(Contabil contabil)
        {
            // The cast to int? lets Max return null on an empty table instead of throwing.
            unitOfWork.ContabilRepository.AddIncrement(contabil, unitOfWork.ContabilRepository.Max(s => (int?)s.ContabilId));
            unitOfWork.Save();
            return contabil;
        }

        public void Update(Contabil contabil)
        {
            var result = unitOfWork.ContabilRepository.Get(w => w.ContabilId == contabil.ContabilId, true);
            // An unknown ContabilId is ignored without error and nothing is saved.
            if (result != null)
            {
                unitOfWork.ContabilRepository.Update(contabil);
                unitOfWork.Save();
            }
        }

        public void Remove(int id)
        {
            var result = unitOfWork.ContabilRepository.Get(w => w.ContabilId == id);
            if (result != null)
            {
                unitOfWork.ContabilRepository.Delete(result);
                unitOfWork.Save();
            }
        }
    }
}

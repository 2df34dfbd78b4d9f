/*
 * Pages an IQueryable. Page numbers below 1 become 1, the total is counted before slicing, and the
 * page is read with Skip and Take, so the query runs twice against the source.
 */
using System;
using System.Linq;

namespace Drararel.Framework.Core.Helpers.Paginate
{
    public static class DataPagerExtension
    {
        #region Methods

        public static PagedModel<TModel> Paginate<TModel>(this IQueryable<TModel> query, int page, int limit)
        where TModel : class
        {
            var pagedModel = new PagedModel<TModel>();
            page = page < 1 ? 1 : page;
            pagedModel.CurrentPage = page;
            pagedModel.PageSize = limit;


            var totalItems = query.Count();

            // With page 3 and limit 10, skip is 20 and items 21 to 30 are returned; 25 total items
            // give 3 pages.
            var skip = (page - 1) * limit;
            pagedModel.Items = query.Skip(skip).Take(limit).ToList();

            pagedModel.TotalItems = totalItems;
            pagedModel.TotalPages = (int)Math.Ceiling(pagedModel.TotalItems / (double)limit);

            return pagedModel;
        }

        #endregion
    }
}

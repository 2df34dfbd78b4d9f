/*
 * Holds one page of query results along with paging totals. Items starts as an empty list, and any
 * PageSize above 500 is stored as 500.
 */
using System.Collections.Generic;

namespace Drararel.Framework.Core.Helpers.Paginate
{
    public class PagedModel<TModel>
    {
        public PagedModel()
        {
            Items = new List<TModel>();
        }

        private const int MaxPageSize = 500;
        private int _pageSize;
        public int PageSize
        {
            get { return _pageSize; }
            set { _pageSize = value > MaxPageSize ? MaxPageSize : value; }
        }

        public int CurrentPage { get; set; }

        public int TotalItems { get; set; }

        public int TotalPages { get; set; }

        public IList<TModel> Items { get; set; }
    }
}

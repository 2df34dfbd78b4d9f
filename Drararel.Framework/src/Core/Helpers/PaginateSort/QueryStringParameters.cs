/*
 * Base class for query-string paging, search and ordering options. It defaults to page 1 with 10
 * items, and any PageSize above 50 is stored as 50.
 */
namespace Drararel.Framework.Core.Helpers.PaginateSort
{
    public abstract class QueryStringParameters
    {
        #region Fields

        private const int maxPageSize = 50;

        #endregion

        #region Properties

        public int PageNumber { get; set; } = 1;

        private int _pageSize = 10;

        public int PageSize
        {
            get { return _pageSize; }
            set { _pageSize = value > maxPageSize ? maxPageSize : value; }
        }

        public string SearchBy { get; set; }

        public string OrderBy { get; set; }

        #endregion
    }
}

/*
 * Abstract paged result holding page index, page size, total count and total pages, plus an items
 * list set only at initialization.
 */
namespace Drararel.VisualContab.Services.Base
{
    public abstract class GetBaseDTO<T> where T : class
    {
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
        public int TotalCount { get; set; }
        public int TotalPages { get; set; }
        public IList<T> Items { get; init; }

        protected GetBaseDTO() { }
    }
}

namespace Drararel.Framework.Core.Helpers.Paginate
{
    /// <summary>A page of results and where it stands in the whole list.</summary>
    public interface IPaginated
    {
        int PageIndex { get; set; }
        int PageSize { get; set; }
        int TotalCount { get; set; }
        int TotalPages { get; set; }
    }
}

/*
 * A contract for ordering a query from a comma-separated sort string.
 */
using System.Linq;

namespace Drararel.Framework.Core.Helpers.Sort
{
    public interface ISortHelper<T>
    {
        IQueryable<T> ApplySort(IQueryable<T> entities, string orderByQueryString);
    }
}

/*
 * Turns a sort string such as "name desc, id" into a System.Linq.Dynamic.Core ordering. Each
 * comma-separated entry is matched to a public property of T without regard to case, unknown names
 * are skipped, and the result becomes "Name descending, Id ascending".
 */
using System;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Reflection;
using System.Text;

namespace Drararel.Framework.Core.Helpers.Sort
{
   

    public class SortHelper<T> : ISortHelper<T>
    {
        public IQueryable<T> ApplySort(IQueryable<T> entities, string orderByQueryString)
        {
            // Any() runs the query, so this early return for an empty source costs one extra round
            // trip.
            if (!entities.Any())
            {
                return entities;
            }

            if (string.IsNullOrWhiteSpace(orderByQueryString))
            {
                return entities;
            }

            string[] orderParams = orderByQueryString.Trim().Split(',');
            var propertyInfos = typeof(T).GetProperties(BindingFlags.Instance | BindingFlags.Public);

            StringBuilder OrderQueryBuilder = new StringBuilder();

            foreach (var param in orderParams)
            {
                if (string.IsNullOrWhiteSpace(param))
                    continue;

                var propertyFromQueryName = param.Split(' ')[0];
                var objectProperty = propertyInfos.FirstOrDefault(pi => pi.Name.Equals(propertyFromQueryName, StringComparison.InvariantCultureIgnoreCase));

                if (objectProperty == null)
                    continue;

                // Only a lowercase " desc" suffix sorts descending, so "Name DESC" sorts
                // ascending.
                var sortingOrder = param.EndsWith(" desc") ? "descending" : "ascending";

                OrderQueryBuilder.Append($"{objectProperty.Name.ToString()} {sortingOrder}, ");
            }

            // Trims the trailing ", " left by the loop; if no entry matched, the string is empty
            // and the query comes back unsorted.
            var orderQuery = OrderQueryBuilder.ToString().TrimEnd(',', ' ');

            if (!string.IsNullOrWhiteSpace(orderQuery))
            {
                return entities.OrderBy(orderQuery);
            }
            return entities.AsQueryable();
        }
    }
}

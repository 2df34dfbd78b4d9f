using Microsoft.EntityFrameworkCore.Query;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces
{
    /// <summary>
    /// The other argument names and shapes under which the services call <see cref="IBaseRepository{T}"/>'s
    /// GetAll and Get2; each hands on to the repository's own method.
    /// </summary>
    public static class BaseRepositoryExtensions
    {
        /// <summary>GetAll with the include as second argument (positional, includeEntities: or includeProperties:).</summary>
        public static IEnumerable<T> GetAll<T>(this IBaseRepository<T> repository, Expression<Func<T, bool>> filter,
            Func<IQueryable<T>, IIncludableQueryable<T, object>> includeEntities = null,
            Func<IQueryable<T>, IIncludableQueryable<T, object>> includeProperties = null) where T : class
        {
            return repository.GetAll(filter, null, includeEntities ?? includeProperties);
        }

        /// <summary>GetAll called with the filter named where:.</summary>
        public static IEnumerable<T> GetAll<T>(this IBaseRepository<T> repository, Expression<Func<T, bool>> where,
            Func<IQueryable<T>, IOrderedQueryable<T>> orderBy = null,
            Func<IQueryable<T>, IIncludableQueryable<T, object>> include = null) where T : class
        {
            return repository.GetAll(where, orderBy, include);
        }

        /// <summary>Get2 without includes (positional, or with filter:/selectExpression:/orderBy:/pageSize:/skipResults:).</summary>
        public static ICollection<TType> Get2<T, TType>(this IBaseRepository<T> repository, Expression<Func<T, bool>> filter,
            Expression<Func<T, TType>> selectExpression, string orderBy, int pageSize, int skipResults) where T : class where TType : class
        {
            return repository.Get2(filter, selectExpression, orderBy, pageSize, skipResults, null);
        }

        /// <summary>Get2 with the order named sort:.</summary>
        public static ICollection<TType> Get2<T, TType>(this IBaseRepository<T> repository, Expression<Func<T, bool>> where,
            Expression<Func<T, TType>> select, string sort, int take, int skip,
            Func<IQueryable<T>, IIncludableQueryable<T, object>> include) where T : class where TType : class
        {
            return repository.Get2(where, select, sort, take, skip, include);
        }
    }
}

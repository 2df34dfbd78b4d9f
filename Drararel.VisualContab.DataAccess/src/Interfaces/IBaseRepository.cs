/*
 * Declares the repository contract for any reference type T, covering synchronous and asynchronous
 * reads, projections into other types with paging arguments, counts, integer maxima, and single
 * and batch writes. Filters are expression trees, so an implementation can hand them to a query
 * provider, while orderBy and include are delegates that take an IQueryable<T> and return the
 * ordered or includable query.
 */
using Drararel.Framework.Core.Paginacao;
using Microsoft.EntityFrameworkCore.Query;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces
{
    public interface IBaseRepository<T> where T : class
    {
        /// <summary>
        /// Every argument defaults to null; include returns EF Core's IIncludableQueryable, the
        /// shape produced by Include calls for eager loading.
        /// </summary>
        IEnumerable<T> GetAll(Expression<Func<T, bool>> filter = null, Func<IQueryable<T>, IOrderedQueryable<T>> orderBy = null, Func<IQueryable<T>, IIncludableQueryable<T, object>> include = null);
        T Get(Expression<Func<T, bool>> predicate, bool noTracking = false);
        T GetNoTracking(Expression<Func<T, bool>> predicate, params Expression<Func<T, object>>[] includes);
        void Add(T entity);
        void AddIncrement(T entity, int max);
        void Update(T entity);
        void Update(T entity, string propertyNotUpdate);
        void Delete(T entity);

        int Count();
        int Count(Expression<Func<T, bool>> where);

        /// <summary>
        /// Unlike the where predicate, columnSelector is a compiled delegate rather than an
        /// expression tree, and its nullable int is reduced to a plain int result.
        /// </summary>
        int Max(Func<T, int?> columnSelector);
        int Max(Expression<Func<T, bool>> where, Func<T, int?> columnSelector);


        ICollection<TType> Get<TType>(Expression<Func<T, bool>> where, Expression<Func<T, TType>> select) where TType : class;
        ICollection<TType> Get<TType>(Expression<Func<T, bool>> where, Expression<Func<T, TType>> select, Func<IQueryable<T>, IIncludableQueryable<T, object>> include) where TType : class;
        ICollection<TType> Get<TType>(Expression<Func<T, bool>> where, Expression<Func<T, TType>> select, Func<IQueryable<T>, IIncludableQueryable<T, object>> include, Func<IQueryable<T>, IOrderedQueryable<T>> orderBy) where TType : class;
        ICollection<TType> Get<TType>(Expression<Func<T, bool>> where, Expression<Func<T, TType>> select, Func<IQueryable<T>, IOrderedQueryable<T>> orderBy) where TType : class;
        /// <summary>
        /// Adds take and skip counts for paging alongside ordering and includes; every projection
        /// overload requires TType to be a reference type.
        /// </summary>
        ICollection<TType> Get<TType>(Expression<Func<T, bool>> where, Expression<Func<T, TType>> select, Func<IQueryable<T>, IOrderedQueryable<T>> orderBy, int take, int skip, Func<IQueryable<T>, IIncludableQueryable<T, object>> include) where TType : class;
        /// <summary>
        /// Same arguments as the paging overload above, except that ordering arrives as a string
        /// instead of an orderBy delegate.
        /// </summary>
        ICollection<TType> Get2<TType>(Expression<Func<T, bool>> where, Expression<Func<T, TType>> select, string orderByQueryString, int take, int skip, Func<IQueryable<T>, IIncludableQueryable<T, object>> include) where TType : class;

        void AddRange(IEnumerable<T> entities);
        void RemoveRange(IEnumerable<T> entities);

        #region Async
        Task<bool> AddAsync(T entity);
        Task<List<T>> GetAllAsync(Expression<Func<T, bool>> filter = null, Func<IQueryable<T>, IOrderedQueryable<T>> orderBy = null, Func<IQueryable<T>, IIncludableQueryable<T, object>> include = null);
        Task<List<T>> GetAllAsync(params Expression<Func<T, object>>[] includes);
        Task<List<T>> SearchByAsync(Expression<Func<T, bool>> searchBy, params Expression<Func<T, object>>[] includes);
        Task<T> FindByAsync(Expression<Func<T, bool>> predicate, params Expression<Func<T, object>>[] includes);
        Task<bool> UpdateAsync(T entity);
        /// <summary>
        /// One DeleteAsync overload locates its target by predicate, optionally loading related
        /// data, while the other receives the entity itself; both return Task&lt;bool&gt;.
        /// </summary>
        Task<bool> DeleteAsync(Expression<Func<T, bool>> identity, params Expression<Func<T, object>>[] includes);
        Task<bool> DeleteAsync(T entity);
        #endregion
    }
}

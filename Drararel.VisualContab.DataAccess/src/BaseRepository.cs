/*
 * Generic Entity Framework Core repository over one entity set taken from the context it is given.
 * Reads build their query through Query (include, then filter, then sort) and run it when they
 * materialize it; Max loads the matching rows into memory. Synchronous writes only change tracking
 * state. The async writes call Salvar, which saves every pending change in that context and turns
 * a DbUpdateException into false.
 */
using Drararel.VisualContab.DataAccess.Context.Repositories.Interfaces;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace Drararel.VisualContab.DataAccess.Context.Repositories
{
    /// <summary>
    /// Generic repository over the shared EntitiesContext. The synchronous members only stage
    /// changes: they are written by the unit of work's Save. The async members save at once and
    /// report success as a bool.
    /// </summary>
    public class BaseRepository<T> : IBaseRepository<T> where T : class
    {
        protected readonly EntitiesContext _contexto;
        protected readonly DbSet<T> _dbSet;

        public BaseRepository(EntitiesContext contexto)
        {
            _contexto = contexto;
            // The one set that every member here queries and changes.
            _dbSet = contexto.Set<T>();
        }

        /// <summary>
        /// The include is applied to the bare set first, then the filter, then the sort, so the
        /// order covers only the filtered rows. The query is only built here and runs when a caller
        /// enumerates it.
        /// </summary>
        private IQueryable<T> Query(Expression<Func<T, bool>> filter, Func<IQueryable<T>, IOrderedQueryable<T>> orderBy, Func<IQueryable<T>, IIncludableQueryable<T, object>> include)
        {
            IQueryable<T> query = _dbSet;
            if (include != null) query = include(query) ?? query; // an include that gives null adds nothing
            if (filter != null) query = query.Where(filter);
            if (orderBy != null) query = orderBy(query);
            return query;
        }

        private IQueryable<T> Include(IQueryable<T> query, Expression<Func<T, object>>[] includes)
        {
            // A null includes array, as from an explicit null argument, counts as no includes.
            foreach (var include in includes ?? new Expression<Func<T, object>>[0])
                query = query.Include(include);
            return query;
        }

        public IEnumerable<T> GetAll(Expression<Func<T, bool>> filter = null, Func<IQueryable<T>, IOrderedQueryable<T>> orderBy = null, Func<IQueryable<T>, IIncludableQueryable<T, object>> include = null)
        {
            return Query(filter, orderBy, include).ToList();
        }

        public T Get(Expression<Func<T, bool>> predicate, bool noTracking = false)
        {
            // Without noTracking the entity found is tracked, so edits made to it are written by
            // the next save.
            return noTracking ? _dbSet.AsNoTracking().FirstOrDefault(predicate) : _dbSet.FirstOrDefault(predicate);
        }

        public T GetNoTracking(Expression<Func<T, bool>> predicate, params Expression<Func<T, object>>[] includes)
        {
            return Include(_dbSet.AsNoTracking(), includes).FirstOrDefault(predicate);
        }

        public void Add(T entity)
        {
            _dbSet.Add(entity);
        }

        /// <summary>Gives the entity's single-column key the value max + 1, then adds it.</summary>
        public void AddIncrement(T entity, int max)
        {
            // Single() requires a one-column primary key and throws for a composite one.
            // ChangeType fits max + 1 to the key's type, nullable or not: with max 5 and a long?
            // key, the key becomes 6L.
            var chave = _contexto.Model.FindEntityType(typeof(T)).FindPrimaryKey().Properties.Single();
            chave.PropertyInfo.SetValue(entity, Convert.ChangeType(max + 1, Nullable.GetUnderlyingType(chave.ClrType) ?? chave.ClrType));
            _dbSet.Add(entity);
        }

        /// <summary>
        /// Marks the entity modified. A detached copy replaces a tracked instance with the same key
        /// (for example one read while validating), which stops being tracked.
        /// </summary>
        public void Update(T entity)
        {
            var entry = _contexto.Entry(entity);
            if (entry.State == EntityState.Detached)
            {
                // EF Core throws when it attaches an instance while another with the same key is
                // tracked. The tracked entry is therefore found by comparing every key column, and
                // it is detached first.
                var chave = _contexto.Model.FindEntityType(typeof(T)).FindPrimaryKey().Properties;
                var rastreado = _contexto.ChangeTracker.Entries<T>().FirstOrDefault(e =>
                    chave.All(p => Equals(e.Property(p.Name).CurrentValue, entry.Property(p.Name).CurrentValue)));
                if (rastreado != null) rastreado.State = EntityState.Detached;
                _dbSet.Attach(entity);
            }
            // Modified marks every property, so the update writes all mapped columns.
            entry.State = EntityState.Modified;
        }

        public void Update(T entity, string propertyNotUpdate)
        {
            Update(entity);
            // This runs after Update so that only the named property is left out of the write; the
            // name must be a property of T.
            _contexto.Entry(entity).Property(propertyNotUpdate).IsModified = false;
        }

        public void Delete(T entity)
        {
            _dbSet.Remove(entity);
        }

        public int Count()
        {
            return _dbSet.Count();
        }

        public int Count(Expression<Func<T, bool>> where)
        {
            return _dbSet.Count(where);
        }

        /// <summary>Largest value of the column over every row; 0 for an empty table.</summary>
        public int Max(Func<T, int?> columnSelector)
        {
            // AsEnumerable loads every row and runs the selector in memory. Enumerable.Max skips
            // nulls and gives null when no value remains, which becomes 0.
            return _dbSet.AsNoTracking().AsEnumerable().Max(columnSelector) ?? 0;
        }

        public int Max(Expression<Func<T, bool>> where, Func<T, int?> columnSelector)
        {
            // The filter runs in the database before the rows are loaded.
            return _dbSet.AsNoTracking().Where(where).AsEnumerable().Max(columnSelector) ?? 0;
        }

        public ICollection<TType> Get<TType>(Expression<Func<T, bool>> where, Expression<Func<T, TType>> select) where TType : class
        {
            return Query(where, null, null).Select(select).ToList();
        }

        public ICollection<TType> Get<TType>(Expression<Func<T, bool>> where, Expression<Func<T, TType>> select, Func<IQueryable<T>, IIncludableQueryable<T, object>> include) where TType : class
        {
            return Query(where, null, include).Select(select).ToList();
        }

        public ICollection<TType> Get<TType>(Expression<Func<T, bool>> where, Expression<Func<T, TType>> select, Func<IQueryable<T>, IIncludableQueryable<T, object>> include, Func<IQueryable<T>, IOrderedQueryable<T>> orderBy) where TType : class
        {
            return Query(where, orderBy, include).Select(select).ToList();
        }

        public ICollection<TType> Get<TType>(Expression<Func<T, bool>> where, Expression<Func<T, TType>> select, Func<IQueryable<T>, IOrderedQueryable<T>> orderBy) where TType : class
        {
            return Query(where, orderBy, null).Select(select).ToList();
        }

        public ICollection<TType> Get<TType>(Expression<Func<T, bool>> where, Expression<Func<T, TType>> select, Func<IQueryable<T>, IOrderedQueryable<T>> orderBy, int take, int skip, Func<IQueryable<T>, IIncludableQueryable<T, object>> include) where TType : class
        {
            // Skip comes before Take, so skip 20 with take 10 gives rows 21 to 30 of the sorted
            // result; the projection comes last.
            return Query(where, orderBy, include).Skip(skip).Take(take).Select(select).ToList();
        }

        public ICollection<TType> Get2<TType>(Expression<Func<T, bool>> where, Expression<Func<T, TType>> select, string orderByQueryString, int take, int skip, Func<IQueryable<T>, IIncludableQueryable<T, object>> include) where TType : class
        {
            var query = Query(where, null, include);
            // System.Linq.Dynamic.Core parses the sort text, such as "Nome desc". Empty or
            // whitespace text leaves the rows unsorted.
            if (!string.IsNullOrWhiteSpace(orderByQueryString))
                query = DynamicQueryableExtensions.OrderBy(query, orderByQueryString);
            return query.Skip(skip).Take(take).Select(select).ToList();
        }

        public void AddRange(IEnumerable<T> entities)
        {
            _dbSet.AddRange(entities);
        }

        public void RemoveRange(IEnumerable<T> entities)
        {
            _dbSet.RemoveRange(entities);
        }

        #region Async
        private async Task<bool> Salvar()
        {
            try
            {
                // This saves every pending change in the context, not only the entity in hand. It
                // gives true only when at least one row was written.
                return await _contexto.SaveChangesAsync() > 0;
            }
            catch (DbUpdateException)
            {
                // Only DbUpdateException becomes false; any other exception reaches the caller.
                // The changes that failed stay tracked.
                return false;
            }
        }

        public async Task<bool> AddAsync(T entity)
        {
            await _dbSet.AddAsync(entity);
            // The entity is saved at once. On false it remains added in the context, so a later
            // save tries it again.
            return await Salvar();
        }

        public Task<List<T>> GetAllAsync(Expression<Func<T, bool>> filter = null, Func<IQueryable<T>, IOrderedQueryable<T>> orderBy = null, Func<IQueryable<T>, IIncludableQueryable<T, object>> include = null)
        {
            return Query(filter, orderBy, include).ToListAsync();
        }

        public Task<List<T>> GetAllAsync(params Expression<Func<T, object>>[] includes)
        {
            return Include(_dbSet, includes).ToListAsync();
        }

        public Task<List<T>> SearchByAsync(Expression<Func<T, bool>> searchBy, params Expression<Func<T, object>>[] includes)
        {
            return Include(_dbSet, includes).Where(searchBy).ToListAsync();
        }

        public Task<T> FindByAsync(Expression<Func<T, bool>> predicate, params Expression<Func<T, object>>[] includes)
        {
            return Include(_dbSet, includes).FirstOrDefaultAsync(predicate);
        }

        public Task<bool> UpdateAsync(T entity)
        {
            // Same tracking rules as the synchronous Update, then an immediate save of everything
            // pending.
            Update(entity);
            return Salvar();
        }

        public async Task<bool> DeleteAsync(Expression<Func<T, bool>> identity, params Expression<Func<T, object>>[] includes)
        {
            var entity = await FindByAsync(identity, includes);
            // When nothing matches, the result is false and nothing is saved; the && keeps the
            // delete from running on null.
            return entity != null && await DeleteAsync(entity);
        }

        public Task<bool> DeleteAsync(T entity)
        {
            // Remove on an untracked entity starts tracking it as Deleted, so an instance that
            // only carries the key is enough.
            _dbSet.Remove(entity);
            return Salvar();
        }
        #endregion
    }
}

/*
 * Declares asynchronous data access for one entity class: a single lookup by an expression
 * predicate, unfiltered or filtered listings, and add, update and delete, each returning a bool.
 */
using System.Linq.Expressions;

namespace Litehome.Interfaces.Repositories;

/// <summary>
/// Data access for one table; implemented by AbstractDbRepository.
/// </summary>
public interface IDbRepository<T> where T : class
{
    Task<T?> GetSingleAsync(Expression<Func<T, bool>> predicate);
    Task<IEnumerable<T>> GetAllWithIncludesAsync();
    Task<IEnumerable<T>> GetAllAsync();
    Task<IEnumerable<T>> GetAllFilteredAsync(Expression<Func<T, bool>>? predicate = null);
    Task<bool> Add(T item);
    Task<bool> Update(T item);
    Task<bool> Delete(T item);
}

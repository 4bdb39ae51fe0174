using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

using Litehome.Interfaces.Repositories;

namespace Litehome.Db.Repositories.Abstract;

/// <summary>
/// Repository base implementation for accessing data using EF Core.
/// Provides common CRUD operations: Add, Update, Delete, and query helpers.
/// Subclasses can override the <see cref="Include"/> property to include child entities when retrieving many rows.
/// </summary>
public class AbstractDbRepository<T>(IDbContextFactory<LitehomeDbContext> contextFactory) : IDbRepository<T> where T : class
{
    /// <summary>
    /// Each operation creates and disposes its own context, so returned entities are detached and
    /// no change tracking carries over between calls.
    /// </summary>
    private readonly IDbContextFactory<LitehomeDbContext> _contextFactory = contextFactory;

    /// <summary>
    /// Create and return a new <see cref="LitehomeDbContext"/> for data access.
    /// </summary>
    protected virtual async Task<LitehomeDbContext> GetDbContextAsync() => await _contextFactory.CreateDbContextAsync();

    /// <summary>
    /// Optional expression to include navigation properties when querying multiple rows.
    /// Override in derived repositories to allow eager loading of child entities.
    /// </summary>
    protected virtual Expression<Func<T, object>> Include { get; } = null!;

    #region Data retrieval

    /// <summary>
    /// Retrieve a single <see cref="T"/> row from the database.
    /// </summary>
    /// <param name="predicate">Search by field expression.</param>
    /// <returns>A single matching <see cref="T"/> row, or null when there is no match.</returns>
    public async Task<T?> GetSingleAsync(Expression<Func<T, bool>> predicate)
    {
        await using var db = await GetDbContextAsync();
        return await db.Set<T>().FirstOrDefaultAsync(predicate);
    }

    /// <summary>
    /// Retrieve all <see cref="T"/> rows from the database.
    /// If the <see cref="Include"/> property is overridden, child entities will be included.
    /// </summary>
    /// <returns><see cref="List{T}"/> of <see cref="T"/> rows from the database.</returns>
    public async Task<IEnumerable<T>> GetAllWithIncludesAsync()
    {
        // Include defaults to null, so repositories that do not override it fall back to a plain
        // query.
        if (Include is null)
            return await GetAllAsync();

        await using var db = await GetDbContextAsync();
        // Only one navigation can be eager-loaded, because Include is a single expression.
        return await db.Set<T>().Include(Include).ToArrayAsync();
    }

    /// <summary>
    /// Retrieve all <see cref="T"/> rows from the database <b>without</b> any child rows.
    /// Can be much faster than <see cref="GetAllWithIncludesAsync"/>, so use when required.
    /// </summary>
    /// <returns>List of <see cref="T"/> rows from the database with no child rows loaded.</returns>
    public async Task<IEnumerable<T>> GetAllAsync()
    {
        await using var db = await GetDbContextAsync();
        return await db.Set<T>().ToArrayAsync();
    }

    /// <summary>
    /// Retrieve all <see cref="T"/> rows for which the <paramref name="predicate"/> evaluates true.
    /// If no <paramref name="predicate"/> is provided, all <see cref="T"/> rows are retrieved, however
    /// if a <paramref name="predicate"/> is specified, the <see cref="Include"/> expression is not evaluated,
    /// so child rows are <b>not</b> included.
    /// </summary>
    /// <param name="predicate">Optional search by field expression.</param>
    /// <returns>List of matching <see cref="T"/> rows from the database.</returns>
    public async Task<IEnumerable<T>> GetAllFilteredAsync(Expression<Func<T, bool>>? predicate = null)
    {
        // A null predicate returns every row, also without child rows.
        if (predicate is null)
            return await GetAllAsync();

        await using var db = await GetDbContextAsync();
        // A filtered query ignores Include, so child rows are never loaded here.
        return await db.Set<T>().Where(predicate).ToArrayAsync();
    }
    #endregion

    #region Public CRUD functions

    /// <summary>
    /// Add a new <see cref="T"/> row to the database.
    /// </summary>
    /// <param name="item"><see cref="T"/> row to add to the database.</param>
    /// <returns><b>True</b> if the row was successfully added, otherwise <b>false</b>.</returns>
    public async Task<bool> Add(T item)
    {
        await using var db = await GetDbContextAsync();
        // The fresh context tracks the item as Added, so the new key is written back to it on
        // save.
        db.Add(item);
        var result = await db.SaveChangesAsync();
        // SaveChangesAsync counts every written row, related rows included, so any positive count
        // is success.
        return result > 0;
    }

    /// <summary>
    /// Update an existing <see cref="T"/> row in the database.
    /// </summary>
    /// <param name="item"><see cref="T"/> row to update in the database.</param>
    /// <returns><b>True</b> if the row was successfully updated, otherwise <b>false</b>.</returns>
    public async Task<bool> Update(T item)
    {
        await using var db = await GetDbContextAsync();
        // Update marks the item and its reachable graph as modified; entities with no key set are
        // inserted instead.
        db.Update(item);
        var result = await db.SaveChangesAsync();
        return result > 0;
    }

    /// <summary>
    /// Delete the given <see cref="T"/> row from the database.
    /// </summary>
    /// <param name="item"><see cref="T"/> row to delete from the database.</param>
    /// <returns><b>True</b> if the row was successfully deleted, otherwise <b>false</b>.</returns>
    public async Task<bool> Delete(T item)
    {
        await using var db = await GetDbContextAsync();
        // Remove on a detached item attaches it first; if the row is already gone,
        // SaveChangesAsync throws a concurrency exception instead of returning false.
        db.Remove(item);
        var result = await db.SaveChangesAsync();
        return result > 0;
    }
    #endregion
}

namespace Litehome.Interfaces.Services;

/// <summary>
/// Service for a single row table, such as HomeInfo.
/// </summary>
public interface IDbService<T> where T : class
{
    Task<T> GetOrCreateAsync();
    Task<T> GetWithIncludesOrCreateAsync();
}

using Litehome.Db.Models.Home;
using Litehome.Db.Repositories.Abstract;
using Litehome.Interfaces.Repositories;
using Litehome.Interfaces.Services;

namespace Litehome.Db.Services;

/// <summary>
/// Service implementation for managing <see cref="HomeInfo"/> entities.
/// This service demonstrates the pattern suggested for handling single row tables such as HomeInfo.
/// It uses an IDbRepository abstraction, which is implemented by AbstractDbRepository
/// to access the underlying DbSet table. If in the future the database layout changes, only the
/// IDbRepository implementation changes, not the service layer.
/// </summary>
public class HomeInfoService(IDbRepository<HomeInfo> homeInfoRepository) : IDbService<HomeInfo>
{
    private readonly IDbRepository<HomeInfo> _homeInfoRepository = homeInfoRepository;

    /// <summary>
    /// Returns the first HomeInfo row, adding an empty one when the table has none. Check and
    /// insert are separate calls, so two concurrent first calls can each insert a row.
    /// </summary>
    public async Task<HomeInfo> GetOrCreateAsync()
    {
        var home = (await _homeInfoRepository.GetAllAsync()).FirstOrDefault();
        if (home != null) return home;
        await CreateAsync();
        // Re-queries rather than returning the new object, so the caller gets the row as stored;
        // First throws if the add saved nothing.
        return (await _homeInfoRepository.GetAllAsync()).First();
    }

    public async Task<HomeInfo> GetWithIncludesOrCreateAsync()
    {
        // Same as GetOrCreateAsync, but the row is loaded with whatever the repository's Include
        // expression adds.
        var home = (await _homeInfoRepository.GetAllWithIncludesAsync()).FirstOrDefault();
        if (home != null) return home;
        await CreateAsync();
        return (await _homeInfoRepository.GetAllWithIncludesAsync()).First();
    }

    private async Task CreateAsync()
    {
        var home = new HomeInfo();
        await _homeInfoRepository.Add(home);
    }
}

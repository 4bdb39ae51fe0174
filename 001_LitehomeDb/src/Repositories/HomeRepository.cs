using Litehome.Db.Models.Home;
using Litehome.Db.Repositories.Abstract;
using Microsoft.EntityFrameworkCore;

namespace Litehome.Db.Repositories;

/// <summary>
/// Repository for accessing household-level information, where there should only be a single row
/// in the database.
/// </summary>
public class HomeRepository(IDbContextFactory<LitehomeDbContext> contextFactory)
        : AbstractDbRepository<HomeInfo>(contextFactory)
{
}

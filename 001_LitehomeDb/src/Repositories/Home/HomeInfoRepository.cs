using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;
using Litehome.Db.Models.Home;
using Litehome.Db.Repositories.Abstract;

namespace Litehome.Db.Repositories.Home;

/// <summary>
/// Repository for accessing household-level information.
/// </summary>
public class HomeInfoRepository(IDbContextFactory<LitehomeDbContext> contextFactory)
        : AbstractDbRepository<HomeInfo>(contextFactory)
{
    /// <summary>
    /// Overridden <see cref="Include"/> expression to include child entities when retrieving HomeInfo rows.
    /// </summary>
    protected override Expression<Func<HomeInfo, object>> Include => x => x.HomeExpenses;
}

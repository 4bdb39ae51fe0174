using Microsoft.EntityFrameworkCore;
using Litehome.Db.Models.Home;
using Litehome.Db.Repositories.Abstract;

namespace Litehome.Db.Repositories.Home;

/// <summary>
/// Database repository for accessing existing and new <see cref="HomeExpense"/> records.
/// </summary>
public class HomeExpenseRepository(IDbContextFactory<LitehomeDbContext> contextFactory)
        : AbstractDbRepository<HomeExpense>(contextFactory)
{
}

using Litehome.Db.Models.Abstract;
using Litehome.Db.Models.Home;
using Litehome.Db.Models.Member;
using Microsoft.EntityFrameworkCore;

namespace Litehome.Db;

/// <summary>
/// EF Core DbContext for the Litehome application.
/// </summary>
public class LitehomeDbContext(DbContextOptions<LitehomeDbContext> options) : DbContext(options)
{
    /// <summary>
    /// Database table containing household-level information.
    /// </summary>
    public DbSet<HomeInfo> HomeInfos { get; set; }

    /// <summary>
    /// Database table containing family members.
    /// </summary>
    public DbSet<HomeMember> HomeMembers { get; set; }

    /// <summary>
    /// Database table containing recurring transactions.
    /// </summary>
    public DbSet<RecurringTransaction> Expenses { get; set; }
}

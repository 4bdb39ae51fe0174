using Litehome.Db.Models.Member;
using Litehome.Db.Repositories.Abstract;
using Microsoft.EntityFrameworkCore;

namespace Litehome.Db.Repositories.Member;

/// <summary>
/// Database repository for accessing existing and new <see cref="MemberExpense"/> records.
/// </summary>
public class MemberExpenseRepository(IDbContextFactory<LitehomeDbContext> contextFactory)
        : AbstractDbRepository<MemberExpense>(contextFactory)
{
}

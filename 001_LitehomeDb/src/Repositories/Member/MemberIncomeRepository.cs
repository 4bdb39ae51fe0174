using Litehome.Db.Models.Member;
using Litehome.Db.Repositories.Abstract;
using Microsoft.EntityFrameworkCore;

namespace Litehome.Db.Repositories.Member;

/// <summary>
/// Database repository for accessing existing and new <see cref="MemberIncome"/> records.
/// </summary>
public class MemberIncomeRepository(IDbContextFactory<LitehomeDbContext> contextFactory)
        : AbstractDbRepository<MemberIncome>(contextFactory)
{
}

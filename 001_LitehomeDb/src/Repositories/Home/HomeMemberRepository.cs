using Litehome.Db.Models.Member;
using Litehome.Db.Repositories.Abstract;
using Microsoft.EntityFrameworkCore;

namespace Litehome.Db.Repositories.Home;

/// <summary>
/// Database repository for accessing existing and new <see cref="HomeMember"/> records.
/// </summary>
public class HomeMemberRepository(IDbContextFactory<LitehomeDbContext> contextFactory)
        : AbstractDbRepository<HomeMember>(contextFactory)
{
}

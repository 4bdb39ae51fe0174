/*
 * Applies any pending EF Core migrations to the Litehome database, using a short-lived context
 * from the registered factory that is disposed afterwards.
 */
using Litehome.Db;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace Litehome.Startup;

public static class Migrator
{
    public static async Task Migrate(IServiceProvider services)
    {
        var dbFactory = services.GetRequiredService<IDbContextFactory<LitehomeDbContext>>();
        await using var db = await dbFactory.CreateDbContextAsync();
        await db.Database.MigrateAsync();
    }
}

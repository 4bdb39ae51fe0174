using Litehome.Db;
using Litehome.Db.Models.Home;
using Litehome.Db.Models.Member;
using Litehome.Interfaces.Repositories;
using Litehome.Interfaces.Services;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace Litehome.Tests;

/// <summary>
/// The program as Program.cs starts it, in-process, on a database file of its own.
/// </summary>
public class LitehomeApp : WebApplicationFactory<Program>
{
    private readonly string _dbPath = Path.Combine(Path.GetTempPath(), $"litehome-test-{Guid.NewGuid():N}.db");

    public T Get<T>() where T : notnull => Services.GetRequiredService<T>();

    protected override void ConfigureWebHost(IWebHostBuilder builder)
        => builder.ConfigureTestServices(services => UseOwnDatabase(services, _dbPath));

    /// <summary>
    /// Points the database factory that ServiceInit registered at the given file.
    /// </summary>
    public static void UseOwnDatabase(IServiceCollection services, string dbPath)
    {
        services.RemoveAll<IDbContextOptionsConfiguration<LitehomeDbContext>>();
        services.AddDbContextFactory<LitehomeDbContext>(opt => opt.UseSqlite($"Data Source={dbPath}"), ServiceLifetime.Singleton);
    }

    /// <summary>
    /// Stores a member of the home, through the program's own service and repository.
    /// </summary>
    public static async Task<HomeMember> AddMember(IServiceProvider services, string name)
    {
        var home = await services.GetRequiredService<IDbService<HomeInfo>>().GetOrCreateAsync();
        var member = new HomeMember { HomeInfoId = home.Id, Name = name };
        await services.GetRequiredService<IDbRepository<HomeMember>>().Add(member);
        return member;
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        SqliteConnection.ClearAllPools();
        File.Delete(_dbPath);
    }
}

using Litehome.Db;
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

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        SqliteConnection.ClearAllPools();
        File.Delete(_dbPath);
    }
}

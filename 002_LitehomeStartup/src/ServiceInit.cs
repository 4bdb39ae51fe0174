/*
 * Registers the application's services on one IServiceCollection: interactive server Razor
 * components with MudBlazor, a SQLite context factory, a generic repository per model, and the
 * home info service. Initialize is the single entry point and calls each group in turn.
 */
using Litehome.Db;
using Litehome.Db.Models.Home;
using Litehome.Db.Models.Member;
using Litehome.Db.Repositories.Home;
using Litehome.Db.Repositories.Member;
using Litehome.Db.Services;
using Litehome.Interfaces.Repositories;
using Litehome.Interfaces.Services;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor.Services;

namespace Litehome.Startup;

public static class ServiceInit
{
    public static void Initialize(IServiceCollection services)
    {
        InitializeBlazorComponents(services);
        InitializeDatabase(services);
        InitializeRepositories(services);
        InitializeServices(services);
    }

    private static void InitializeBlazorComponents(IServiceCollection services)
    {
        services.AddRazorComponents()
            .AddInteractiveServerComponents();

        services.AddMudServices();
    }

    private static void InitializeDatabase(IServiceCollection services)
    {
        // The SQLite path is relative to the working directory, and SQLite does not create missing
        // folders, so the directory must exist first.
        if (Directory.Exists("../data/db/") is false)
        {
            Directory.CreateDirectory("../data/db/");
        }

        // The factory is registered as a singleton so that singleton repositories and services can
        // depend on it without a lifetime mismatch.
        services.AddDbContextFactory<LitehomeDbContext>(opt => opt.UseSqlite("Data Source=../data/db/Litehome.db"), ServiceLifetime.Singleton);
    }

    private static void InitializeRepositories(IServiceCollection services)
    {
        // Each model is resolved through the generic IDbRepository interface, with one shared
        // instance for the whole application.
        services.AddSingleton<IDbRepository<HomeInfo>, HomeInfoRepository>();
        services.AddSingleton<IDbRepository<HomeMember>, HomeMemberRepository>();
        services.AddSingleton<IDbRepository<HomeExpense>, HomeExpenseRepository>();
        services.AddSingleton<IDbRepository<MemberIncome>, MemberIncomeRepository>();
        services.AddSingleton<IDbRepository<MemberExpense>, MemberExpenseRepository>();
    }

    private static void InitializeServices(IServiceCollection services)
    {
        services.AddSingleton<IDbService<HomeInfo>, HomeInfoService>();
    }
}

using Bunit;
using Bunit.TestDoubles;
using Litehome.Startup;
using Microsoft.Data.Sqlite;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using MudBlazor;

namespace Litehome.Tests;

/// <summary>
/// bUnit with the services that ServiceInit registers, on a migrated database file of its own, and
/// MudBlazor's dialog and popover providers rendered.
/// </summary>
public class LitehomeContext : BunitContext
{
    private readonly string _dbPath = Path.Combine(Path.GetTempPath(), $"litehome-test-{Guid.NewGuid():N}.db");

    public LitehomeContext()
    {
        // What the web host hands AddRazorComponents.
        var host = WebApplication.CreateBuilder();
        Services.AddSingleton<IConfiguration>(host.Configuration);
        Services.AddSingleton(host.Environment);
        ServiceInit.Initialize(Services);
        // bUnit's navigation and JS runtime stand in for the browser's circuit.
        Services.AddSingleton<NavigationManager>(services => services.GetRequiredService<BunitNavigationManager>());
        Services.AddSingleton(JSInterop.JSRuntime);
        LitehomeApp.UseOwnDatabase(Services, _dbPath);
        JSInterop.Mode = JSRuntimeMode.Loose;
        Migrator.Migrate(Services).GetAwaiter().GetResult();
        Providers = Render(builder =>
        {
            builder.OpenComponent<MudPopoverProvider>(0);
            builder.CloseComponent();
            builder.OpenComponent<MudDialogProvider>(1);
            builder.CloseComponent();
        });
    }

    /// <summary>
    /// Where the dialogs and the select's options show.
    /// </summary>
    public IRenderedComponent<IComponent> Providers { get; }

    public T Get<T>() where T : notnull => Services.GetRequiredService<T>();

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        SqliteConnection.ClearAllPools();
        File.Delete(_dbPath);
    }
}

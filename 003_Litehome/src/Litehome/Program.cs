using Litehome.Startup;
using Litehome.Ui;
using Litehome.Ui.Modules.Member;
using Velopack;
using Velopack.Exceptions;

VelopackApp.Build().Run();
try
{
    if (await AppUpdater.IsUpdatePending()) return;
}
catch (NotInstalledException)
{
    // Started from a build rather than an installed copy, so there is nothing to update.
}

var builder = WebApplication.CreateBuilder(args);
ServiceInit.Initialize(builder.Services);

var app = builder.Build();
await Migrator.Migrate(app.Services);
AppInit.SetupBlazor(app);

app.MapRazorComponents<App>()
    .AddInteractiveServerRenderMode()
    .AddAdditionalAssemblies(typeof(MemberExpenseOverview).Assembly);

app.Run();

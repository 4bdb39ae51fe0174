using Litehome.Startup;
using Litehome.Ui;
using Litehome.Ui.Modules.Member;
using Velopack;

VelopackApp.Build().Run();

var builder = WebApplication.CreateBuilder(args);
ServiceInit.Initialize(builder.Services);

var app = builder.Build();
await Migrator.Migrate(app.Services);
AppInit.SetupBlazor(app);

app.MapRazorComponents<App>()
    .AddInteractiveServerRenderMode()
    .AddAdditionalAssemblies(typeof(MemberExpenseOverview).Assembly);

app.Run();

/*
 * Starts the whole program in-process and checks what a first run serves: startup migrates the
 * database, both / and /Home give the dashboard, and an unknown path gets a 404 page. The second
 * test checks that both member overview pages link every stored member.
 */
using System.Net;
using Litehome.Db.Models.Home;
using Litehome.Interfaces.Repositories;

namespace Litehome.Tests;

public class StartTests
{
    [Fact]
    public async Task Start_MigratesTheDatabaseAndServesTheDashboardAndNotFound()
    {
        using var app = new LitehomeApp();
        var client = app.CreateClient();

        Assert.Contains("Dashboard for Home", await client.GetStringAsync("/"));
        Assert.Contains("Dashboard for Home", await client.GetStringAsync("/Home"));
        // After two dashboard loads exactly one home row exists, so loading the page again adds no
        // second home.
        Assert.Single(await app.Get<IDbRepository<HomeInfo>>().GetAllAsync());

        // An unmatched route answers 404 with a page of the app's own text.
        var missing = await client.GetAsync("/no-such-page");
        Assert.Equal(HttpStatusCode.NotFound, missing.StatusCode);
        Assert.Contains("nothing at this address", await missing.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task MemberOverviews_LinkEveryStoredMember()
    {
        using var app = new LitehomeApp();
        var alice = await LitehomeApp.AddMember(app.Services, "Alice");
        var bob = await LitehomeApp.AddMember(app.Services, "Bob");
        var client = app.CreateClient();

        // Both overview kinds share one route shape, /Members/{kind}/{member id}.
        foreach (var kind in new[] { "Expenses", "Incomes" })
        {
            var page = await client.GetStringAsync($"/Members/{kind}");
            Assert.Contains($"href=\"/Members/{kind}/{alice.Id}\"", page);
            Assert.Contains($"href=\"/Members/{kind}/{bob.Id}\"", page);
            Assert.Contains($"Edit {kind} for Bob", page);
        }
    }
}

using System.Runtime.CompilerServices;
using Litehome.Startup;
using Velopack;
using Velopack.Locators;

namespace Litehome.Tests;

public class UpdateTests
{
    /// <summary>
    /// Velopack's locator and the environment are process-wide, and every in-process start runs the
    /// same update check, so both are set once, before any test: an installed 1.0.0 whose feed is a
    /// local folder that holds no newer release.
    /// </summary>
    [ModuleInitializer]
    internal static void UseLocalFeed()
    {
        var feed = Directory.CreateTempSubdirectory("litehome-feed-").FullName;
        File.WriteAllText(Path.Combine(feed, "releases.linux.json"), """{ "Assets": [] }""");
        Environment.SetEnvironmentVariable("LITEHOME_UPDATE_URL", feed);
        VelopackApp.Build().SetLocator(new TestVelopackLocator("Litehome", "1.0.0", feed, null)).Run();
    }

    [Fact]
    public async Task IsUpdatePending_NoNewerReleaseInTheFeed_ReturnsFalse()
        => Assert.False(await AppUpdater.IsUpdatePending());
}

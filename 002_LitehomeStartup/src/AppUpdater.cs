/*
 * Checks an update feed with Velopack. When a newer release exists, it downloads and applies it
 * and then restarts, and IsUpdatePending reports the shutdown state afterwards.
 */
using Velopack;

namespace Litehome.Startup;

public static class AppUpdater
{
    public static async Task<bool> IsUpdatePending()
    {
        await UpdateAppAsync();
        return Environment.HasShutdownStarted;
    }

    private static async Task UpdateAppAsync()
    {
        // LITEHOME_UPDATE_URL overrides the default feed address.
        var mgr = new UpdateManager(Environment.GetEnvironmentVariable("LITEHOME_UPDATE_URL") ?? "https://updates.example/litehome");

        var newVersion = await mgr.CheckForUpdatesAsync();
        if (newVersion is null) return;

        await mgr.DownloadUpdatesAsync(newVersion);
        mgr.ApplyUpdatesAndRestart(newVersion);
    }
}

/*
 * Adds middleware to a built WebApplication in order, so that HTTPS, antiforgery and static assets
 * apply to every request.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Hosting;

namespace Litehome.Startup;

public static class AppInit
{
    public static void SetupBlazor(WebApplication app)
    {
        // The exception page and HSTS are used only outside Development.
        if (app.Environment.IsDevelopment() is false)
        {
            app.UseExceptionHandler("/Error", createScopeForErrors: true);
            app.UseHsts();
        }

        app.UseStatusCodePagesWithReExecute("/not-found");
        app.UseHttpsRedirection();

        app.UseAntiforgery();

        app.MapStaticAssets();
    }
}

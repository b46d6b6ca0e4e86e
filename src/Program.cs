/*
 * Runs a web host whose only route is /Banner, which renders the banner view component from query
 * parameters. Each ads repository interface gets its own per-request instance of the same
 * settings-backed class.
 */
using GALREVAN.AdsMng.Business;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddControllersWithViews();
builder.Services.AddScoped<IAdsPositionRepository, ConfigurationAdsRepository>();
builder.Services.AddScoped<IAdsContentRepository, ConfigurationAdsRepository>();

var app = builder.Build();
app.MapControllers();
app.Run();

namespace GALREVAN.PortalModules.Banner
{
    using GALREVAN.PortalModules.Banner.Components;
    using GALREVAN.PortalModules.Banner.Models;
    using Microsoft.AspNetCore.Mvc;

    /// <summary>
    /// Serves the banner component as a page.
    /// </summary>
    public class BannerController : Controller
    {
        /// <summary>
        /// Query-string values bind into the model, and the component's rendered HTML becomes the
        /// response.
        /// </summary>
        [HttpGet("/Banner")]
        public IActionResult Index([FromQuery] BannerViewModel banner) =>
            this.ViewComponent(typeof(BannerComponent), banner);
    }
}

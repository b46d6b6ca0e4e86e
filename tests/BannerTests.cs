/*
 * Start the whole app in memory once for the class and fetch /Banner pages as HTML. The tests pass
 * only while the app's settings hold ads with the image paths asserted here.
 */
namespace GALREVAN.PortalModules.Banner.Tests
{
    using System.Net;
    using System.Threading.Tasks;

    using Microsoft.AspNetCore.Mvc.Testing;
    using Xunit;

    public class BannerTests : IClassFixture<WebApplicationFactory<Program>>
    {
        private readonly WebApplicationFactory<Program> _factory;

        public BannerTests(WebApplicationFactory<Program> factory)
        {
            this._factory = factory;
        }

        /// <summary>
        /// Both URLs must give the same ads, so leaving out the type is expected to act like
        /// type=position.
        /// </summary>
        [Theory]
        [InlineData("/Banner?type=position&code=home")]
        [InlineData("/Banner?code=home")]
        public async Task ShowsOnlyThePublishedAdsOfTheCode(string url)
        {
            var html = await this._factory.CreateClient().GetStringAsync(url);

            Assert.Contains("/ads/sale.png", html);
            Assert.DoesNotContain("/ads/draft.png", html);
            Assert.DoesNotContain("/ads/news.png", html);
        }

        [Fact]
        public async Task ShowsNoAdsPastTheLastPage()
        {
            // Expects no ads on page two, which holds only while all published ads for the code
            // fit on page one.
            var html = await this._factory.CreateClient().GetStringAsync("/Banner?code=home&page=2");

            Assert.DoesNotContain("/ads/sale.png", html);
        }

        [Fact]
        public async Task FailsWithoutAValidApplicationId()
        {
            // Overrides just this client's host with an application ID that is not a GUID, and
            // expects the error to surface as status 500.
            var client = this._factory.WithWebHostBuilder(b => b.UseSetting("ApiSettings:ApplicationId", "none")).CreateClient();

            var response = await client.GetAsync("/Banner?type=position&code=home");

            Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
        }
    }
}

/*
 * Renders a banner view component by reading the application id from configuration, finding one ad
 * position by type and code, and loading a page of ad content for that position. Only published
 * items tied to the same code are kept. The incoming view model carries the query inputs in and,
 * filled with the content, goes to the view.
 */
namespace GALREVAN.PortalModules.Banner.Components
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using Microsoft.AspNetCore.Mvc;

    using global::GALREVAN.AdsMng.Business;
    using global::GALREVAN.AdsMng.Business.Models;
    using global::GALREVAN.AdsMng.Entities;
    using global::GALREVAN.PortalModules.Banner.Models;
    using global::GALREVAN.Framework.Common;
    using Microsoft.Extensions.Configuration;

    /// <summary>
    /// The banner component.
    /// </summary>
    public class BannerComponent : ViewComponent
    {
        private readonly IAdsPositionRepository _adsRepository;

        private readonly IConfiguration _configuration;

        private readonly IAdsContentRepository _adsContent;

        /// <summary>
        /// Initializes a new instance of the <see cref="BannerComponent"/> class.
        /// </summary>
        /// <param name="adsRepository">
        /// The ads repository.
        /// </param>
        /// <param name="configuration">
        /// The configuration.
        /// </param>
        /// <param name="adsContent">
        /// The ads content repository.
        /// </param>
        public BannerComponent(IAdsPositionRepository adsRepository, IConfiguration configuration, IAdsContentRepository adsContent)
        {
            this._adsRepository = adsRepository;

            this._configuration = configuration;
            this._adsContent = adsContent;
        }

        /// <summary>
        /// The invoke async.
        /// </summary>
        /// <param name="viewModel">
        /// The view model.
        /// </param>
        /// <returns>
        /// The <see cref="Task"/>.
        /// </returns>
        public async Task<IViewComponentResult> InvokeAsync(BannerViewModel viewModel)
        {
            if (viewModel == null)
            {
                viewModel = new BannerViewModel();
            }

            // Guid.Parse throws if the setting is missing or is not a GUID, so the component fails
            // before any repository call.
            var applicationId = Guid.Parse(_configuration["ApiSettings:ApplicationId"]);

            var adsModel = new AdsPositionQueryModel();
            // An empty Type falls back to "position", and that same type is passed to
            // FindByCodeAsync below.
            adsModel.Type = string.IsNullOrEmpty(viewModel.Type) ? "position": viewModel.Type;
            adsModel.Sort = "-order";
            adsModel.PageSize = 10;
            // Page "3" gives page 3 and an empty Page gives 1; non-numeric text makes int.Parse
            // throw FormatException.
            adsModel.CurrentPage = string.IsNullOrEmpty(viewModel.Page) ? 1 : int.Parse(viewModel.Page);
            adsModel.FullTextSearch = viewModel.TextSearch;
            var ads = AutoMapperUtils.AutoMap<AdsPositionEntity, AdsPositionResponseModel>(await _adsRepository.FindByCodeAsync(applicationId, adsModel.Type, viewModel.Code));

            // Paging and search are copied from the position query so both queries use the same
            // page, size and text.
            var queryAdsModel = new AdsContentQueryModel { PageSize = adsModel.PageSize, CurrentPage = adsModel.CurrentPage, FullTextSearch = adsModel.FullTextSearch };
            // When no position is found, the list holds an empty string instead of an id.
            queryAdsModel.PositionIds = new List<string> { (ads?.Id)?.ToString()?? string.Empty };
            var adsContent = AutoMapperUtils.AutoMap<AdsContentEntity, AdsContentResponseModel>(await _adsContent.GetAllAsync(applicationId, queryAdsModel));
            // The filter runs after paging, so a page can show fewer than 10 items; a null
            // IsPublish counts as unpublished.
            adsContent.Content = adsContent?.Content.Where(m => m.RelatedObj.ObjectCode == viewModel.Code && m.IsPublish.GetValueOrDefault());
            viewModel.ViewModel = adsContent;
            // When no ViewPath is given, the default banner view is used.
            if (string.IsNullOrEmpty(viewModel.ViewPath))
            {
                viewModel.ViewPath = "~/Views/PortalModules/Banner/Banner.cshtml";
            }

            return this.View(viewModel.ViewPath, viewModel);
        }
    }
}

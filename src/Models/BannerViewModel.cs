/*
 * Carries a banner request's search text, page, type, view path and code into the component, and
 * returns the paged ad content it loads to the view.
 */
namespace GALREVAN.PortalModules.Banner.Models
{
    using GALREVAN.AdsMng.Business.Models;
    using GALREVAN.Framework.Common;

    /// <summary>
    /// The banner view model.
    /// </summary>
    public class BannerViewModel
    {
        public string TextSearch { get; set; }

        public string Page { get; set; }

        public string Type { get; set; }

        public string ViewPath { get; set; }

        public string Code { get; set; }

        public Pagination<AdsContentResponseModel> ViewModel { get; set; } = null!;
    }
}

// Stand-in for the maker's ads library GALREVAN.AdsMng, which can't be had: the members that the banner
// module calls, and a repository that reads the ads from the settings AdsMng:Positions and AdsMng:Contents.
namespace GALREVAN.AdsMng.Entities
{
    using System;

    public class AdsPositionEntity
    {
        public Guid Id { get; set; }

        public Guid ApplicationId { get; set; }

        public string Type { get; set; }

        public string Code { get; set; }
    }

    public class AdsContentEntity
    {
        public Guid PositionId { get; set; }

        public RelatedObject RelatedObj { get; set; }

        public bool? IsPublish { get; set; }

        public string ImageUrl { get; set; }

        public string Url { get; set; }
    }

    public class RelatedObject
    {
        public string ObjectCode { get; set; }
    }
}

namespace GALREVAN.AdsMng.Business.Models
{
    using GALREVAN.AdsMng.Entities;

    public class AdsPositionResponseModel : AdsPositionEntity
    {
    }

    public class AdsContentResponseModel : AdsContentEntity
    {
    }
}

namespace GALREVAN.AdsMng.Business
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using GALREVAN.AdsMng.Entities;
    using GALREVAN.Framework.Common;
    using Microsoft.Extensions.Configuration;

    public class QueryModel
    {
        public int PageSize { get; set; }

        public int CurrentPage { get; set; }

        public string FullTextSearch { get; set; }
    }

    public class AdsPositionQueryModel : QueryModel
    {
        public string Type { get; set; }

        public string Sort { get; set; }
    }

    public class AdsContentQueryModel : QueryModel
    {
        public List<string> PositionIds { get; set; }
    }

    public interface IAdsPositionRepository
    {
        Task<AdsPositionEntity> FindByCodeAsync(Guid applicationId, string type, string code);
    }

    public interface IAdsContentRepository
    {
        Task<Pagination<AdsContentEntity>> GetAllAsync(Guid applicationId, AdsContentQueryModel query);
    }

    public class ConfigurationAdsRepository : IAdsPositionRepository, IAdsContentRepository
    {
        private readonly IConfiguration _configuration;

        public ConfigurationAdsRepository(IConfiguration configuration)
        {
            this._configuration = configuration;
        }

        public Task<AdsPositionEntity> FindByCodeAsync(Guid applicationId, string type, string code) =>
            Task.FromResult(this.Read<AdsPositionEntity>("Positions")
                .FirstOrDefault(m => m.ApplicationId == applicationId && m.Type == type && m.Code == code));

        public Task<Pagination<AdsContentEntity>> GetAllAsync(Guid applicationId, AdsContentQueryModel query) =>
            Task.FromResult(new Pagination<AdsContentEntity>
            {
                Content = this.Read<AdsContentEntity>("Contents")
                    .Where(m => query.PositionIds.Contains(m.PositionId.ToString()))
                    .Skip((query.CurrentPage - 1) * query.PageSize).Take(query.PageSize)
                    .ToList(),
            });

        private List<T> Read<T>(string section) =>
            this._configuration.GetSection("AdsMng:" + section).Get<List<T>>() ?? new List<T>();
    }
}

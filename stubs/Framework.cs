// Stand-in for the maker's library GALREVAN.Framework.Common, which can't be had: only the members
// that the banner module calls; the mapping is handed to AutoMapper.
namespace GALREVAN.Framework.Common
{
    using System.Collections.Generic;

    using AutoMapper;

    public class Pagination<T>
    {
        public IEnumerable<T> Content { get; set; }
    }

    public static class AutoMapperUtils
    {
        public static TDestination AutoMap<TSource, TDestination>(TSource source) =>
            Maps<TSource, TDestination>.Mapper.Map<TSource, TDestination>(source);

        public static Pagination<TDestination> AutoMap<TSource, TDestination>(Pagination<TSource> source) =>
            new Pagination<TDestination> { Content = Maps<TSource, TDestination>.Mapper.Map<IEnumerable<TSource>, List<TDestination>>(source.Content) };

        private static class Maps<TSource, TDestination>
        {
            public static readonly IMapper Mapper = new MapperConfiguration(c => c.CreateMap<TSource, TDestination>()).CreateMapper();
        }
    }
}

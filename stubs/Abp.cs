// Stand-ins for the ABP packages that NuGet does not serve, only the members this module calls, on
// ASP.NET Core, EF Core and AutoMapper. The theme's layout, script and templates are under Pages/.
using System.Collections.Concurrent;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Reflection;
using System.Text.Json;
using System.Text.RegularExpressions;
using AutoMapper;
using AutoMapper.Internal;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ActionConstraints;
using Microsoft.AspNetCore.Mvc.ApplicationModels;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Options;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.AspNetCore.Mvc.Localization;
using Volo.Abp.AutoMapper;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;
using Volo.Abp.ObjectMapping;
using Volo.Abp.VirtualFileSystem;

namespace Volo.Abp.UI.Navigation
{
    public static class StandardMenus { public const string Main = "Main"; }
    public interface IMenuContributor { Task ConfigureMenuAsync(MenuConfigurationContext context); }
    public class AbpNavigationOptions { public List<IMenuContributor> MenuContributors { get; } = new(); }

    public class ApplicationMenuItem(string name, string displayName, string url = null, string icon = null)
    {
        public string Name => name;
        public string DisplayName => displayName;
        public string Url => url;
        public string Icon => icon;
        public List<ApplicationMenuItem> Items { get; } = new();
        public void AddItem(ApplicationMenuItem item) => Items.Add(item);
    }

    public class ApplicationMenu(string name) : ApplicationMenuItem(name, name);

    // The permission stand-in: every user holds the names listed in GrantedPermissions.
    public class MenuConfigurationContext(ApplicationMenu menu, IServiceProvider services)
    {
        public ApplicationMenu Menu => menu;
        public IStringLocalizer GetLocalizer<T>() => services.GetRequiredService<IStringLocalizerFactory>().Create(typeof(T));
        public Task<bool> IsGrantedAsync(string name) =>
            Task.FromResult($"{services.GetRequiredService<IConfiguration>()["GrantedPermissions"]}".Split(',', StringSplitOptions.TrimEntries).Contains(name));
    }

    public class MenuManager(IServiceProvider services, IOptions<AbpNavigationOptions> options) : ITransientDependency
    {
        public async Task<ApplicationMenu> GetAsync(string name)
        {
            var context = new MenuConfigurationContext(new ApplicationMenu(name), services);
            foreach (var contributor in options.Value.MenuContributors) await contributor.ConfigureMenuAsync(context);
            return context.Menu;
        }
    }
}

namespace Volo.Abp.VirtualFileSystem
{
    public class AbpVirtualFileSystemOptions { public List<IFileProvider> FileSets { get; } = new(); }
}

namespace Volo.Abp.Localization
{
    public class AbpLocalizationOptions { public Dictionary<Type, string> Resources { get; } = new(); }

    public class JsonStringLocalizerFactory(IOptions<AbpLocalizationOptions> options, IOptions<AbpVirtualFileSystemOptions> files) : IStringLocalizerFactory
    {
        readonly ConcurrentDictionary<Type, IStringLocalizer> _localizers = new();

        /// <summary>
        /// Reads one JSON file per resource once, caches it and keeps only its texts, so every
        /// culture sees the same strings. ABP instead picks the file for the current culture from a
        /// folder.
        /// </summary>
        public IStringLocalizer Create(Type resource) => _localizers.GetOrAdd(resource, type =>
        {
            using var json = new CompositeFileProvider(files.Value.FileSets).GetFileInfo(options.Value.Resources[type]).CreateReadStream();
            return new JsonStringLocalizer(JsonDocument.Parse(json).RootElement.GetProperty("texts").Deserialize<Dictionary<string, string>>());
        });

        public IStringLocalizer Create(string baseName, string location) => throw new NotSupportedException();
    }

    public class JsonStringLocalizer(Dictionary<string, string> texts) : IStringLocalizer
    {
        public LocalizedString this[string name] => new(name, texts.GetValueOrDefault(name, name), !texts.ContainsKey(name));
        public LocalizedString this[string name, params object[] arguments] => new(name, string.Format(this[name], arguments));
        public IEnumerable<LocalizedString> GetAllStrings(bool includeParentCultures) => texts.Keys.Select(key => this[key]);
    }
}

namespace Volo.Abp.ObjectMapping
{
    public interface IObjectMapper
    {
        TDestination Map<TSource, TDestination>(TSource source);
        TDestination Map<TSource, TDestination>(TSource source, TDestination destination);
    }

    public interface IObjectMapper<TContext> : IObjectMapper;
}

namespace Volo.Abp.AutoMapper
{
    public class AbpAutoMapperOptions
    {
        public Dictionary<Assembly, bool> Assemblies { get; } = new();
        public void AddMaps<TModule>(bool validate = false) => Assemblies[typeof(TModule).Assembly] = validate;
    }

    public class AutoMapperObjectMapper<TContext>(IMapper mapper) : IObjectMapper<TContext>
    {
        public TDestination Map<TSource, TDestination>(TSource source) => mapper.Map<TSource, TDestination>(source);
        public TDestination Map<TSource, TDestination>(TSource source, TDestination destination) => mapper.Map(source, destination);
    }

    // Checks at start the profiles of the assemblies added with validate: true.
    public class AbpAutoMapperModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            context.Services.AddSingleton<IMapper>(provider =>
            {
                var assemblies = provider.GetRequiredService<IOptions<AbpAutoMapperOptions>>().Value.Assemblies;
                var configuration = new MapperConfiguration(c => c.AddMaps(assemblies.Keys));
                foreach (var profile in assemblies.Where(a => a.Value).SelectMany(a => a.Key.GetTypes()).Where(t => t.IsSubclassOf(typeof(Profile))))
                {
                    configuration.Internal().AssertConfigurationIsValid(profile.FullName);
                }
                return configuration.CreateMapper();
            });
            context.Services.AddTransient<IObjectMapper, AutoMapperObjectMapper<AbpAutoMapperModule>>();
        }

        public override void OnApplicationInitialization(ApplicationInitializationContext context) => context.ServiceProvider.GetRequiredService<IMapper>();
    }
}

namespace Volo.Abp.Application.Dtos
{
    public class EntityDto<TKey> { public TKey Id { get; set; } }
    /// <summary>
    /// Has no Sorting and no upper bound on MaxResultCount, unlike ABP's request DTO, which carries
    /// a sort text and rejects counts above its maximum.
    /// </summary>
    public class PagedAndSortedResultRequestDto { public int SkipCount { get; set; } public int MaxResultCount { get; set; } = 10; }
    public record PagedResultDto<T>(long TotalCount, List<T> Items);
}

namespace Volo.Abp.Domain.Entities
{
    public abstract class AggregateRoot<TKey> { public TKey Id { get; protected set; } }
    public class EntityNotFoundException : AbpException;
}

namespace Volo.Abp.Domain.Repositories
{
    public interface IRepository<TEntity, TKey>
    {
        IServiceProvider ServiceProvider { get; }
        IQueryable<TEntity> Query { get; }
        Task<TEntity> GetAsync(TKey id);
        Task<List<TEntity>> GetListAsync(Expression<Func<TEntity, bool>> predicate);
        Task<TEntity> SaveAsync(TEntity entity);
    }

    public class EfCoreRepository<TEntity, TKey>(DbContext db, IServiceProvider serviceProvider) : IRepository<TEntity, TKey> where TEntity : class
    {
        public IServiceProvider ServiceProvider => serviceProvider;
        public IQueryable<TEntity> Query => db.Set<TEntity>();
        public async Task<TEntity> GetAsync(TKey id) => await db.Set<TEntity>().FindAsync(id) ?? throw new EntityNotFoundException();
        public Task<List<TEntity>> GetListAsync(Expression<Func<TEntity, bool>> predicate) => Query.Where(predicate).ToListAsync();

        /// <summary>
        /// Saves at once through SaveChangesAsync; Update marks a new entity as added when its key
        /// is unset. ABP instead has separate insert and update methods and leaves saving to the
        /// unit of work.
        /// </summary>
        public async Task<TEntity> SaveAsync(TEntity entity)
        {
            db.Update(entity);
            await db.SaveChangesAsync();
            return entity;
        }
    }
}

namespace Volo.Abp.Application.Services
{
    public interface IApplicationService;

    /// <summary>
    /// There is no DeleteAsync here, unlike ABP's ICrudAppService, so none of these services can
    /// delete.
    /// </summary>
    public interface ICrudAppService<TEntityDto, TKey, TGetListInput, TCreateUpdateInput> : IApplicationService
    {
        Task<TEntityDto> GetAsync(TKey id);
        Task<PagedResultDto<TEntityDto>> GetListAsync(TGetListInput input);
        Task<TEntityDto> CreateAsync(TCreateUpdateInput input);
        Task<TEntityDto> UpdateAsync(TKey id, TCreateUpdateInput input);
    }

    public interface ICrudAppService<TEntityDto, TKey> : ICrudAppService<TEntityDto, TKey, PagedAndSortedResultRequestDto, TEntityDto>;

    public abstract class ApplicationService : IApplicationService, ITransientDependency { public IObjectMapper ObjectMapper { get; set; } }

    // With no property injection, the service takes its ObjectMapper from its repository's services.
    public abstract class CrudAppService<TEntity, TEntityDto, TKey, TGetListInput, TCreateUpdateInput>
        : ApplicationService, ICrudAppService<TEntityDto, TKey, TGetListInput, TCreateUpdateInput>
        where TEntity : AggregateRoot<TKey> where TGetListInput : PagedAndSortedResultRequestDto
    {
        protected CrudAppService(IRepository<TEntity, TKey> repository)
        {
            Repository = repository;
            ObjectMapper = repository.ServiceProvider.GetRequiredService<IObjectMapper>();
        }

        protected IRepository<TEntity, TKey> Repository { get; }
        TEntityDto Map(TEntity entity) => ObjectMapper.Map<TEntity, TEntityDto>(entity);

        public async Task<TEntityDto> GetAsync(TKey id) => Map(await Repository.GetAsync(id));

        public async Task<PagedResultDto<TEntityDto>> GetListAsync(TGetListInput input)
        {
            // Always sorts by Id and never by the request; ABP applies the sorting the request
            // asks for.
            var query = Repository.Query.OrderBy(e => e.Id);
            var page = await query.Skip(input.SkipCount).Take(input.MaxResultCount).ToListAsync();
            return new(await query.CountAsync(), page.Select(Map).ToList());
        }

        /// <summary>
        /// The new entity's Id is left for EF Core to generate on add, whereas ABP sets it from its
        /// GUID generator before saving.
        /// </summary>
        public async Task<TEntityDto> CreateAsync(TCreateUpdateInput input) => Map(await Repository.SaveAsync(ObjectMapper.Map<TCreateUpdateInput, TEntity>(input)));

        public async Task<TEntityDto> UpdateAsync(TKey id, TCreateUpdateInput input)
        {
            var entity = await Repository.GetAsync(id);
            if (input is EntityDto<TKey> dto) dto.Id = id;
            return Map(await Repository.SaveAsync(ObjectMapper.Map(input, entity)));
        }
    }

    public abstract class CrudAppService<TEntity, TEntityDto, TKey>(IRepository<TEntity, TKey> repository)
        : CrudAppService<TEntity, TEntityDto, TKey, PagedAndSortedResultRequestDto, TEntityDto>(repository) where TEntity : AggregateRoot<TKey>;
}

namespace Volo.Abp.AspNetCore.Mvc.Localization
{
    public class AbpMvcDataAnnotationsLocalizationOptions
    {
        public Dictionary<Assembly, Type> Resources { get; } = new();
        public void AddAssemblyResource(Type resource, params Assembly[] assemblies) => Array.ForEach(assemblies, a => Resources[a] = resource);
    }
}

namespace Volo.Abp.AspNetCore.Mvc
{
    public class AbpAspNetCoreMvcModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            var resources = context.Services.ExecutePreConfiguredActions<AbpMvcDataAnnotationsLocalizationOptions>().Resources;
            context.Services.AddSingleton<IStringLocalizerFactory, JsonStringLocalizerFactory>();
            var mvc = context.Services.AddRazorPages()
                .AddDataAnnotationsLocalization(o => o.DataAnnotationLocalizerProvider = (type, factory) =>
                    resources.TryGetValue(type.Assembly, out var resource) ? factory.Create(resource) : null)
                .AddMvcOptions(o => o.Conventions.Add(new AppServiceConvention()));
            mvc.PartManager.FeatureProviders.Add(new AppServiceConvention());
            context.Services.ExecutePreConfiguredActions(mvc);
        }
    }

    // App services at api/app/{kebab-name}[/{id}][/rest of the method name]; the name's verb gives the HTTP method.
    public class AppServiceConvention : ControllerFeatureProvider, IApplicationModelConvention
    {
        static readonly Dictionary<string, string> Verbs = new() { ["Get"] = "GET", ["Create"] = "POST", ["Update"] = "PUT" };
        static string Kebab(string name) => Regex.Replace(name, "(?<!^)[A-Z]", "-$0").ToLowerInvariant();

        protected override bool IsController(TypeInfo type) => type.IsAssignableTo(typeof(IApplicationService)) && !type.IsAbstract;

        public void Apply(ApplicationModel application)
        {
            foreach (var action in application.Controllers.Where(c => IsController(c.ControllerType)).SelectMany(c => c.Actions))
            {
                // Throws when an action name starts with none of Get, Create or Update, whereas
                // ABP falls back to POST and also maps names such as Delete. Action names arrive
                // without Async, so GetAllListAsync is seen here as GetAllList.
                var verb = Verbs.Keys.First(action.ActionName.StartsWith);
                var rest = action.ActionName[verb.Length..] is "" or "List" ? "" : "/" + Kebab(action.ActionName[verb.Length..]);
                var id = action.Parameters.Any(p => p.ParameterName == "id") ? "/{id}" : "";
                action.Selectors[0].AttributeRouteModel = new() { Template = $"api/app/{Kebab(action.Controller.ControllerType.Name[..^10])}{id}{rest}" };
                action.Selectors[0].ActionConstraints.Add(new HttpMethodActionConstraint([Verbs[verb]]));
                foreach (var p in action.Parameters.Where(p => verb is "Create" or "Update" && p.ParameterType.IsClass))
                {
                    p.BindingInfo = new() { BindingSource = BindingSource.Body };
                }
            }
        }
    }
}

namespace Volo.Abp.AspNetCore.Mvc.UI.RazorPages
{
    public abstract class AbpPageModel : PageModel
    {
        protected Type LocalizationResourceType { get; set; }
        protected Type ObjectMapperContext { get; set; }
        protected IObjectMapper ObjectMapper => (IObjectMapper)HttpContext.RequestServices.GetRequiredService(typeof(IObjectMapper<>).MakeGenericType(ObjectMapperContext));
        protected NoContentResult NoContent() => new();
    }
}

namespace Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form
{
    public class TextAreaAttribute() : DataTypeAttribute(DataType.MultilineText) { public int Rows { get; set; } }
}

namespace Volo.Abp.AspNetCore.Mvc.UI.Theme.Shared
{
    [DependsOn(typeof(AbpAspNetCoreMvcModule))]
    public class AbpAspNetCoreMvcUiThemeSharedModule : AbpModule;
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class AbpExtensions
    {
        public static void AddEmbedded<T>(this List<IFileProvider> fileSets) => fileSets.Add(new EmbeddedFileProvider(typeof(T).Assembly));

        public static void AddAutoMapperObjectMapper<TContext>(this IServiceCollection services) =>
            services.AddTransient<IObjectMapper<TContext>, AutoMapperObjectMapper<TContext>>();

        public static void AddApplicationPartIfNotExists(this IMvcBuilder mvc, Assembly assembly)
        {
            if (!mvc.PartManager.ApplicationParts.OfType<AssemblyPart>().Any(p => p.Assembly == assembly)) mvc.AddApplicationPart(assembly);
        }

        public static void AddAbpDbContext<TDbContext>(this IServiceCollection services, Action<IServiceProvider, DbContextOptionsBuilder> options) where TDbContext : DbContext
        {
            services.AddDbContext<TDbContext>(options);
            services.AddScoped<DbContext>(provider => provider.GetRequiredService<TDbContext>());
            services.AddTransient(typeof(IRepository<,>), typeof(EfCoreRepository<,>));
        }

        // Starts the modules, then serves the pages and the API; an entity not found answers 404.
        public static async Task InitializeApplicationAsync(this WebApplication app)
        {
            await app.Services.GetRequiredService<IAbpApplicationWithExternalServiceProvider>().InitializeAsync(app.Services);
            app.Use(async (context, next) =>
            {
                try { await next(); }
                catch (EntityNotFoundException) { context.Response.StatusCode = 404; }
            });
            app.MapRazorPages();
            app.MapControllers();
        }
    }
}

/*
 * ABP module wiring the SteelBar web layer. It registers this assembly's pages and embedded files,
 * localizes data annotation names through SteelBarResource, adds the SteelBar menu contributor,
 * and sets up AutoMapper from this module's profiles.
 */
using Zalvotia.Ics.SteelBar.Localization;
using Zalvotia.Ics.SteelBar.Web.Menus;
using Volo.Abp.AspNetCore.Mvc.Localization;
using Volo.Abp.AspNetCore.Mvc.UI.Theme.Shared;
using Volo.Abp.AutoMapper;
using Volo.Abp.Modularity;
using Volo.Abp.UI.Navigation;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.VirtualFileSystem;

namespace Zalvotia.Ics.SteelBar.Web;

[DependsOn(
    typeof(SteelBarHttpApiModule),
    typeof(AbpAspNetCoreMvcUiThemeSharedModule),
    typeof(AbpAutoMapperModule)
    )]
public class SteelBarWebModule : AbpModule
{
    public override void PreConfigureServices(ServiceConfigurationContext context)
    {
        // Lets Display names in this assembly's view models resolve as SteelBarResource keys.
        PreConfigure<AbpMvcDataAnnotationsLocalizationOptions>(options =>
        {
            options.AddAssemblyResource(
                typeof(SteelBarResource),
                typeof(SteelBarWebModule).Assembly
            );
        });

        // Adds the assembly as an MVC application part, only once, so its page models are
        // discovered.
        PreConfigure<IMvcBuilder>(mvcBuilder =>
        {
            mvcBuilder.AddApplicationPartIfNotExists(typeof(SteelBarWebModule).Assembly);
        });
    }

    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpNavigationOptions>(options =>
        {
            options.MenuContributors.Add(new SteelBarMenuContributor());
        });
        Configure<AbpVirtualFileSystemOptions>(options =>
        {
            options.FileSets.AddEmbedded<SteelBarWebModule>();
        });
        // Gives this module its own AutoMapper object mapper, which SteelBarPageModel selects
        // through ObjectMapperContext.
        context.Services.AddAutoMapperObjectMapper<SteelBarWebModule>();
        Configure<AbpAutoMapperOptions>(options =>
        {
            options.AddMaps<SteelBarWebModule>(validate: true);
        });

        Configure<Microsoft.AspNetCore.Mvc.RazorPages.RazorPagesOptions>(options =>
        {
        });
    }
}

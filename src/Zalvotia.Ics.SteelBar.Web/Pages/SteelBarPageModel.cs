/*
 * Base for the SteelBar pages: it localizes through SteelBarResource and maps with this module's
 * AutoMapper configuration.
 */
using Volo.Abp.AspNetCore.Mvc.UI.RazorPages;
using Zalvotia.Ics.SteelBar.Localization;

namespace Zalvotia.Ics.SteelBar.Web.Pages;

public abstract class SteelBarPageModel : AbpPageModel
{
    protected SteelBarPageModel()
    {
        LocalizationResourceType = typeof(SteelBarResource);
        ObjectMapperContext = typeof(SteelBarWebModule);
    }
}

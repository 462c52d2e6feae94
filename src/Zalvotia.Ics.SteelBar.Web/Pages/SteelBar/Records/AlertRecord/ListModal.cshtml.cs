/*
 * Empty GET handler on plain PageModel, without SteelBarPageModel's localization settings.
 */
using Microsoft.AspNetCore.Mvc.RazorPages;

namespace Zalvotia.Ics.SteelBar.Web.Pages.SteelBar.Records.AlertRecord
{
    public class ListModalModel : PageModel
    {
        public void OnGet()
        {
        }
    }
}

/*
 * Landing page model for the SteelBar section; GET does nothing.
 */
namespace Zalvotia.Ics.SteelBar.Web.Pages.SteelBar;

public class IndexModel : SteelBarPageModel
{
    public void OnGet()
    {

    }
}

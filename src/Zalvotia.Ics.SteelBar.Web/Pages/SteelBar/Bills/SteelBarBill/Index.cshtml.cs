/*
 * Page model for the bill list page; its GET handler does nothing.
 */
using System.Threading.Tasks;

namespace Zalvotia.Ics.SteelBar.Web.Pages.SteelBar.Bills.SteelBarBill;

public class IndexModel : SteelBarPageModel
{
    public virtual async Task OnGetAsync()
    {
        await Task.CompletedTask;
    }
}

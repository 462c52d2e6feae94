/*
 * Page model for the steel bar record list; GET does nothing.
 */
using System.Threading.Tasks;

namespace Zalvotia.Ics.SteelBar.Web.Pages.SteelBar.Records.SteelBarRecord;

public class IndexModel : SteelBarPageModel
{
    public virtual async Task OnGetAsync()
    {
        await Task.CompletedTask;
    }
}

/*
 * Adds a localized SteelBar group to the main menu, with one child each for records, bills and
 * clients that the current user is granted. Permission checks run in order, and the group is added
 * only if at least one child passes.
 */
using System.Threading.Tasks;
using Zalvotia.Ics.SteelBar.Localization;
using Volo.Abp.UI.Navigation;

namespace Zalvotia.Ics.SteelBar.Web.Menus;

public class SteelBarMenuContributor : IMenuContributor
{
    public async Task ConfigureMenuAsync(MenuConfigurationContext context)
    {
        // Any other menu passes through unchanged.
        if (context.Menu.Name == StandardMenus.Main)
        {
            await ConfigureMainMenu(context);
        }
    }

    private async Task ConfigureMainMenu(MenuConfigurationContext context)
    {
        var l = context.GetLocalizer<SteelBarResource>();

        var group = new ApplicationMenuItem(SteelBarMenus.Prefix, l["Menu:SteelBar"], url: "~/SteelBar", icon: "fa fa-align-justify");

        // The menu name constant is also the permission name checked here; if it is not granted,
        // this child is skipped.
        if (await context.IsGrantedAsync(SteelBarMenus.SteelBarRecord))
        {
            group.AddItem(new ApplicationMenuItem(SteelBarMenus.SteelBarRecord,
                l["Menu:SteelBarRecord"],
                url: "/SteelBar/Records/SteelBarRecord"));
        }
        if (await context.IsGrantedAsync(SteelBarMenus.SteelBarBill))
        {
            group.AddItem(new ApplicationMenuItem(SteelBarMenus.SteelBarBill,
                l["Menu:SteelBarBill"],
                url: "/SteelBar/Bills/SteelBarBill"));
        }
        if (await context.IsGrantedAsync(SteelBarMenus.SteelBarClient))
        {
            group.AddItem(new ApplicationMenuItem(SteelBarMenus.SteelBarClient,
                l["Menu:SteelBarClient"],
                url: "/SteelBar/Clients/SteelBarClient"));
        }
            
        // Example: a user granted only the bill permission gets a group with one child; a user
        // granted none gets no group at all.
        if (group.Items.Count > 0)
        {
            context.Menu.AddItem(group);
        }
    }
}

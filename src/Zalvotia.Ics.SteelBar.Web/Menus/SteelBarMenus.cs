/*
 * Constant names for menu items, which the contributor also passes as permission names. Each child
 * name is the Prefix, a dot, then the item name.
 */
namespace Zalvotia.Ics.SteelBar.Web.Menus;

public class SteelBarMenus
{
    public const string Prefix = "SteelBar";
    public const string SteelBarRecord = "SteelBar.SteelBarRecord";
    public const string SteelBarBill = "SteelBar.SteelBarBill";
    public const string SteelBarRecordDetail = "SteelBar.SteelBarRecordDetail";
    public const string SteelBarRecordImage = "SteelBar.SteelBarRecordImage";
    public const string SteelBarClient = "SteelBar.SteelBarClient";
}

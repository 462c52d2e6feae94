/*
 * Empty marker type that keys this module's localized texts.
 */
namespace Zalvotia.Ics.SteelBar.Localization;

public class SteelBarResource
{
}

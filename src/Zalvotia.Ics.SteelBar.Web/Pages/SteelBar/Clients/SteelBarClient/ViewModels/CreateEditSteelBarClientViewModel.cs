/*
 * Form fields for creating or editing a client, labeled by localization keys from
 * SteelBarResource.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.SteelBar.Web.Pages.SteelBar.Clients.SteelBarClient.ViewModels;

public class CreateEditSteelBarClientViewModel
{
    [Display(Name = "SteelBarClientName")]
    public string Name { get; set; }
    [Display(Name = "SteelBarClientCode")]
    public string Code { get; set; }
    [Display(Name = "SteelBarClientSmsPhoneNumbers")]
    public string SmsPhoneNumbers { get; set; }
    /// <summary>
    /// Rendered as a four-row text area by the ABP form tag helpers.
    /// </summary>
    [Display(Name = "SteelBarClientRemark")]
    [TextArea(Rows = 4)]
    public string Remark { get; set; }
}

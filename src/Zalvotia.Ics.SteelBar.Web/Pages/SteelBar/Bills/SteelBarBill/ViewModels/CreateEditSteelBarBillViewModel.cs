/*
 * Form fields for creating or editing a bill; each Display name is a localization key looked up in
 * SteelBarResource.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc;

namespace Zalvotia.Ics.SteelBar.Web.Pages.SteelBar.Bills.SteelBarBill.ViewModels;

public class CreateEditSteelBarBillViewModel
{
    [Display(Name = "SteelBarBillBillNo")]
    public string BillNo { get; set; }
    /// <summary>
    /// Hidden, so users do not type the project id.
    /// </summary>
    [HiddenInput]
    [Display(Name = "SteelBarBillProjectId")]
    public Guid ProjectId { get; set; }
    [Display(Name = "SteelBarBillProjectName")]
    public string ProjectName { get; set; }
    [Display(Name = "SteelBarBillRemark")]
    public string Remark { get; set; }
}

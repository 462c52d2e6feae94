/*
 * Form fields for one image of a steel bar record: the owning record id, a server time, an index
 * and a URL, all labeled by localization keys.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Zalvotia.Ics.SteelBar.Web.Pages.SteelBar.Records.SteelBarRecordImage.ViewModels;

public class CreateEditSteelBarRecordImageViewModel
{
    [Display(Name = "SteelBarRecordImageRecordId")]
    public Guid RecordId { get; set; }
    [Display(Name = "SteelBarRecordImageServerTime")]
    public DateTime ServerTime { get; set; }
    [Display(Name = "SteelBarRecordImageIndex")]
    public int Index { get; set; }
    [Display(Name = "SteelBarRecordImageUrl")]
    public string Url { get; set; }
}

/*
 * Form fields for one detail row of a steel bar record, labeled by SteelBarResource localization
 * keys.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Zalvotia.Ics.SteelBar.Nums;

namespace Zalvotia.Ics.SteelBar.Web.Pages.SteelBar.Records.SteelBarRecordDetail.ViewModels;

public class CreateEditSteelBarRecordDetailViewModel
{

    /// <summary>
    /// The enum binds from either its member name or its numeric value; DetailModal splits rows by
    /// X and Y.
    /// </summary>
    [Display(Name = "SteelBarRecordDetailDirection")]
    public SteelBarRecordDetailDirection Direction { get; set; }
    [Display(Name = "SteelBarRecordDetailRecordId")]
    public Guid RecordId { get; set; }
    [Display(Name = "SteelBarRecordDetailNo")]
    public int No { get; set; }
    [Display(Name = "SteelBarRecordDetailDiameter")]
    public int Diameter { get; set; }
    [Display(Name = "SteelBarRecordDetailThickness")]
    public int Thickness { get; set; }
    [Display(Name = "SteelBarRecordDetailIsPass")]
    public bool IsPass { get; set; }
}

/*
 * Flat set of steel bar record fields for a form, each labeled by a localization key resolved in
 * SteelBarResource.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Zalvotia.Ics.SteelBar.Web.Pages.SteelBar.Records.SteelBarRecord.ViewModels;

public class CreateEditSteelBarRecordViewModel
{
    /// <summary>
    /// ASP.NET Core validation treats non-nullable DateTime, int and double properties as required
    /// when they are bound from a form.
    /// </summary>
    [Display(Name = "SteelBarRecordServerTime")]
    public DateTime ServerTime { get; set; }
    [Display(Name = "SteelBarRecordRecordTime")]
    public DateTime RecordTime { get; set; }
    [Display(Name = "SteelBarRecordDeviceNo")]
    public string DeviceNo { get; set; }
    [Display(Name = "SteelBarRecordProjectName")]
    public string ProjectName { get; set; }
    [Display(Name = "SteelBarRecordBillNo")]
    public string BillNo { get; set; }
    [Display(Name = "SteelBarRecordBridgeNo")]
    public string BridgeNo { get; set; }
    [Display(Name = "SteelBarRecordComponentName")]
    public string ComponentName { get; set; }
    [Display(Name = "SteelBarRecordComponentType")]
    public string ComponentType { get; set; }
    [Display(Name = "SteelBarRecordRecordType")]
    public string RecordType { get; set; }
    /// <summary>
    /// Integers bind whole numbers only; a posted value such as 12.5 fails binding and adds a model
    /// state error.
    /// </summary>
    [Display(Name = "SteelBarRecordDiameter")]
    public int Diameter { get; set; }
    [Display(Name = "SteelBarRecordThickness")]
    public int Thickness { get; set; }
    [Display(Name = "SteelBarRecordPointCount")]
    public int PointCount { get; set; }
    [Display(Name = "SteelBarRecordPassCount")]
    public int PassCount { get; set; }
    /// <summary>
    /// Doubles accept fractional values, and no range is enforced here, so values above 1 or 100
    /// pass.
    /// </summary>
    [Display(Name = "SteelBarRecordPassRate")]
    public double PassRate { get; set; }
    [Display(Name = "SteelBarRecordTotalPassRate")]
    public double TotalPassRate { get; set; }
}

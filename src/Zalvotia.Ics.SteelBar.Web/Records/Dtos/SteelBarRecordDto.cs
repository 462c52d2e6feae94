/*
 * Payloads for a measurement record, its detail rows and its images. Each one is also the create
 * and update input of its service, so an Id may come in with a request, though an update takes the
 * id from the route instead. Details and images name their record only through RecordId.
 */
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.SteelBar.Nums;

namespace Zalvotia.Ics.SteelBar.Records.Dtos;

public class SteelBarRecordDto : EntityDto<Guid>
{
    public DateTime ServerTime { get; set; }
    public DateTime RecordTime { get; set; }
    public string DeviceNo { get; set; }
    public string ProjectName { get; set; }
    public string BillNo { get; set; }
    public string BridgeNo { get; set; }
    public string ComponentName { get; set; }
    public string ComponentType { get; set; }
    public string RecordType { get; set; }
    public int Diameter { get; set; }
    public int Thickness { get; set; }
    public int PointCount { get; set; }
    public int PassCount { get; set; }
    public double PassRate { get; set; }
    public double TotalPassRate { get; set; }
}

public class SteelBarRecordDetailDto : EntityDto<Guid>
{
    public SteelBarRecordDetailDirection Direction { get; set; }
    public Guid RecordId { get; set; }
    public int No { get; set; }
    public int Diameter { get; set; }
    public int Thickness { get; set; }
    public bool IsPass { get; set; }
}

public class SteelBarRecordImageDto : EntityDto<Guid>
{
    public Guid RecordId { get; set; }
    public DateTime ServerTime { get; set; }
    public int Index { get; set; }
    public string Url { get; set; }
}

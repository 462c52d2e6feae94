/*
 * Stores measurement records, their detail rows and their images as three separate aggregates,
 * each with a CRUD app service built on CrudAppService that uses its DTO for both reads and
 * writes. Details and images point at a record only by the RecordId value, with no navigation
 * property, so a record's children are fetched by filtering on that value. The detail and image
 * services add GetAllListAsync for that lookup.
 */
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.SteelBar.Nums;
using Zalvotia.Ics.SteelBar.Records.Dtos;

namespace Zalvotia.Ics.SteelBar.Records;

public class SteelBarRecord : AggregateRoot<Guid>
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

/// <summary>
/// This is its own aggregate and table rather than a child of SteelBarRecord, and nothing checks
/// that RecordId names an existing record.
/// </summary>
public class SteelBarRecordDetail : AggregateRoot<Guid>
{
    public SteelBarRecordDetailDirection Direction { get; set; }
    public Guid RecordId { get; set; }
    public int No { get; set; }
    public int Diameter { get; set; }
    public int Thickness { get; set; }
    public bool IsPass { get; set; }
}

public class SteelBarRecordImage : AggregateRoot<Guid>
{
    public Guid RecordId { get; set; }
    public DateTime ServerTime { get; set; }
    public int Index { get; set; }
    public string Url { get; set; }
}

public interface ISteelBarRecordAppService : ICrudAppService<SteelBarRecordDto, Guid>
{
}

public interface ISteelBarRecordDetailAppService : ICrudAppService<SteelBarRecordDetailDto, Guid>
{
    /// <summary>
    /// Returns every detail of one record at once, without paging.
    /// </summary>
    Task<List<SteelBarRecordDetailDto>> GetAllListAsync(Guid recordId);
}

public interface ISteelBarRecordImageAppService : ICrudAppService<SteelBarRecordImageDto, Guid>
{
    Task<List<SteelBarRecordImageDto>> GetAllListAsync(Guid recordId);
}

public class SteelBarRecordAppService : CrudAppService<SteelBarRecord, SteelBarRecordDto, Guid>, ISteelBarRecordAppService
{
    public SteelBarRecordAppService(IRepository<SteelBarRecord, Guid> repository) : base(repository)
    {
    }
}

public class SteelBarRecordDetailAppService : CrudAppService<SteelBarRecordDetail, SteelBarRecordDetailDto, Guid>, ISteelBarRecordDetailAppService
{
    public SteelBarRecordDetailAppService(IRepository<SteelBarRecordDetail, Guid> repository) : base(repository)
    {
    }

    /// <summary>
    /// Filters on RecordId in the database and maps the whole list. An id with no rows gives an
    /// empty list, and the rows come in whatever order the database returns. The action is reached
    /// as GET api/app/steel-bar-record-detail/all-list?recordId=..., because the route convention
    /// drops Get and kebab-cases the rest of the action name.
    /// </summary>
    public async Task<List<SteelBarRecordDetailDto>> GetAllListAsync(Guid recordId) =>
        ObjectMapper.Map<List<SteelBarRecordDetail>, List<SteelBarRecordDetailDto>>(await Repository.GetListAsync(x => x.RecordId == recordId));
}

public class SteelBarRecordImageAppService : CrudAppService<SteelBarRecordImage, SteelBarRecordImageDto, Guid>, ISteelBarRecordImageAppService
{
    public SteelBarRecordImageAppService(IRepository<SteelBarRecordImage, Guid> repository) : base(repository)
    {
    }

    /// <summary>
    /// Same lookup as for details: filtered by RecordId, unpaged and unordered.
    /// </summary>
    public async Task<List<SteelBarRecordImageDto>> GetAllListAsync(Guid recordId) =>
        ObjectMapper.Map<List<SteelBarRecordImage>, List<SteelBarRecordImageDto>>(await Repository.GetListAsync(x => x.RecordId == recordId));
}

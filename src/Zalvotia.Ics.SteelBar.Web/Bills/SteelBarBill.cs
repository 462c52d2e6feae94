/*
 * Defines the bill aggregate and its app service, which inherits get, paged list, create and
 * update from CrudAppService, reading and writing SteelBarBill rows through the repository and
 * mapping them to and from the bill DTOs.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.SteelBar.Bills.Dtos;

namespace Zalvotia.Ics.SteelBar.Bills;

public class SteelBarBill : AggregateRoot<Guid>
{
    public string BillNo { get; set; }
    public Guid ProjectId { get; set; }
    public string ProjectName { get; set; }
    public string Remark { get; set; }
}

public interface ISteelBarBillAppService : ICrudAppService<SteelBarBillDto, Guid, PagedAndSortedResultRequestDto, CreateUpdateSteelBarBillDto>
{
}

public class SteelBarBillAppService : CrudAppService<SteelBarBill, SteelBarBillDto, Guid, PagedAndSortedResultRequestDto, CreateUpdateSteelBarBillDto>, ISteelBarBillAppService
{
    public SteelBarBillAppService(IRepository<SteelBarBill, Guid> repository) : base(repository)
    {
    }
}

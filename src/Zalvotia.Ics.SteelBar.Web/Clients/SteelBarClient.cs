/*
 * Defines the client aggregate and its app service, which inherits get, paged list, create and
 * update from CrudAppService, storing SteelBarClient rows through the repository and mapping them
 * to and from the client DTOs.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.SteelBar.Clients.Dtos;

namespace Zalvotia.Ics.SteelBar.Clients;

public class SteelBarClient : AggregateRoot<Guid>
{
    public string Name { get; set; }
    public string Code { get; set; }
    public string SmsPhoneNumbers { get; set; }
    public string Remark { get; set; }
}

public interface ISteelBarClientAppService : ICrudAppService<SteelBarClientDto, Guid, PagedAndSortedResultRequestDto, CreateUpdateSteelBarClientDto>
{
}

public class SteelBarClientAppService : CrudAppService<SteelBarClient, SteelBarClientDto, Guid, PagedAndSortedResultRequestDto, CreateUpdateSteelBarClientDto>, ISteelBarClientAppService
{
    public SteelBarClientAppService(IRepository<SteelBarClient, Guid> repository) : base(repository)
    {
    }
}

/*
 * Loads one steel bar record for a detail modal that has no POST handler. It fetches the record,
 * its detail rows split by direction, and its images, each by the same Id, one call after another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.SteelBar.Nums;
using Zalvotia.Ics.SteelBar.Records;
using Zalvotia.Ics.SteelBar.Records.Dtos;
using Microsoft.AspNetCore.Mvc;

namespace Zalvotia.Ics.SteelBar.Web.Pages.SteelBar.Records.SteelBarRecord;

public class DetailModalModel : SteelBarPageModel
{
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    [BindProperty] public SteelBarRecordDto ViewModel { get; set; }

    [BindProperty] public List<SteelBarRecordDetailDto> XDetails { get; set; }
    [BindProperty] public List<SteelBarRecordDetailDto> YDetails { get; set; }

    [BindProperty] public List<SteelBarRecordImageDto> Images { get; set; }

    private readonly ISteelBarRecordAppService _service;
    private readonly ISteelBarRecordDetailAppService _steelBarRecordDetailAppService;
    private readonly ISteelBarRecordImageAppService _steelBarRecordImageAppService;

    public DetailModalModel(ISteelBarRecordAppService service, ISteelBarRecordDetailAppService steelBarRecordDetailAppService, ISteelBarRecordImageAppService steelBarRecordImageAppService)
    {
        _service = service;
        _steelBarRecordDetailAppService = steelBarRecordDetailAppService;
        _steelBarRecordImageAppService = steelBarRecordImageAppService;
    }

    public virtual async Task OnGetAsync()
    {
        ViewModel = await _service.GetAsync(Id);
        var details = await _steelBarRecordDetailAppService.GetAllListAsync(Id);
        // Filtering keeps the service's row order. For example, rows X, Y, X give two XDetails and
        // one YDetails, and a row whose Direction is neither X nor Y lands in neither list.
        XDetails = details.Where(x => x.Direction == SteelBarRecordDetailDirection.X).ToList();
        YDetails = details.Where(x => x.Direction == SteelBarRecordDetailDirection.Y).ToList();
        // Images keep whatever order the image service returns.
        Images = await _steelBarRecordImageAppService.GetAllListAsync(Id);
    }
}

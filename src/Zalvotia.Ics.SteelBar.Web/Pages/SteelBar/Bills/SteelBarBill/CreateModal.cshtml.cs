/*
 * Razor page model for the bill creation modal: GET builds a blank view model, and POST maps the
 * bound form onto a create DTO and hands it to the bill application service.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.SteelBar.Bills;
using Zalvotia.Ics.SteelBar.Bills.Dtos;
using Zalvotia.Ics.SteelBar.Web.Pages.SteelBar.Bills.SteelBarBill.ViewModels;
using Microsoft.AspNetCore.Mvc;

namespace Zalvotia.Ics.SteelBar.Web.Pages.SteelBar.Bills.SteelBarBill
{
    public class CreateModalModel : SteelBarPageModel
    {
        [BindProperty]
        public CreateEditSteelBarBillViewModel ViewModel { get; set; }

        private readonly ISteelBarBillAppService _service;
        public CreateModalModel(ISteelBarBillAppService service)
        {
            _service = service;
        }

        public virtual void OnGet()
        {
            ViewModel = new CreateEditSteelBarBillViewModel();
            // New bills start with no project; ProjectId travels as a hidden field.
            ViewModel.ProjectId = Guid.Empty;
        }

        public virtual async Task<IActionResult> OnPostAsync()
        {
            var dto = ObjectMapper.Map<CreateEditSteelBarBillViewModel, CreateUpdateSteelBarBillDto>(ViewModel);
            await _service.CreateAsync(dto);
            // Returns HTTP 204 with no body; failures in CreateAsync propagate as exceptions.
            return NoContent();
        }
    }
}

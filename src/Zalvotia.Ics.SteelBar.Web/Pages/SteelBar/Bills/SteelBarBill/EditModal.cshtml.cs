/*
 * Razor page model for the bill edit modal. GET loads the bill by Id and maps it into the form's
 * view model; POST maps the form back to an update DTO and saves it under the same Id.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.SteelBar.Bills;
using Zalvotia.Ics.SteelBar.Bills.Dtos;
using Zalvotia.Ics.SteelBar.Web.Pages.SteelBar.Bills.SteelBarBill.ViewModels;
using Microsoft.AspNetCore.Mvc;

namespace Zalvotia.Ics.SteelBar.Web.Pages.SteelBar.Bills.SteelBarBill
{
    public class EditModalModel : SteelBarPageModel
    {
        /// <summary>
        /// Bound on GET from the request so the modal knows which bill to load, and rendered as a
        /// hidden input so POST sends it back.
        /// </summary>
        [HiddenInput]
        [BindProperty(SupportsGet = true)]
        public Guid Id { get; set; }

        [BindProperty]
        public CreateEditSteelBarBillViewModel ViewModel { get; set; }

        private readonly ISteelBarBillAppService _service;

        public EditModalModel(ISteelBarBillAppService service)
        {
            _service = service;
        }

        public virtual async Task OnGetAsync()
        {
            var dto = await _service.GetAsync(Id);
            ViewModel = ObjectMapper.Map<SteelBarBillDto, CreateEditSteelBarBillViewModel>(dto);
        }

        public virtual async Task<IActionResult> OnPostAsync()
        {
            var dto = ObjectMapper.Map<CreateEditSteelBarBillViewModel, CreateUpdateSteelBarBillDto>(ViewModel);
            await _service.UpdateAsync(Id, dto);
            return NoContent();
        }
    }
}

/*
 * Razor page model for the client edit modal. GET fetches the client named by Id and maps it into
 * the view model; POST maps the posted form back to an update DTO, calls UpdateAsync with that
 * same Id and returns 204.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.SteelBar.Clients;
using Zalvotia.Ics.SteelBar.Clients.Dtos;
using Zalvotia.Ics.SteelBar.Web.Pages.SteelBar.Clients.SteelBarClient.ViewModels;
using Microsoft.AspNetCore.Mvc;

namespace Zalvotia.Ics.SteelBar.Web.Pages.SteelBar.Clients.SteelBarClient
{
    public class EditModalModel : SteelBarPageModel
    {
        /// <summary>
        /// SupportsGet lets Id come from the GET request, and the hidden input carries it into the
        /// POST.
        /// </summary>
        [HiddenInput]
        [BindProperty(SupportsGet = true)]
        public Guid Id { get; set; }

        [BindProperty]
        public CreateEditSteelBarClientViewModel ViewModel { get; set; }

        private readonly ISteelBarClientAppService _service;

        public EditModalModel(ISteelBarClientAppService service)
        {
            _service = service;
        }

        public virtual async Task OnGetAsync()
        {
            var dto = await _service.GetAsync(Id);
            ViewModel = ObjectMapper.Map<SteelBarClientDto, CreateEditSteelBarClientViewModel>(dto);
        }

        public virtual async Task<IActionResult> OnPostAsync()
        {
            var dto = ObjectMapper.Map<CreateEditSteelBarClientViewModel, CreateUpdateSteelBarClientDto>(ViewModel);
            await _service.UpdateAsync(Id, dto);
            return NoContent();
        }
    }
}

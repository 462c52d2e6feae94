/*
 * Razor page model for the client creation modal. It has no GET handler, so ViewModel stays null
 * on GET; POST maps the bound form to a create DTO, passes it to the client application service
 * and returns 204.
 */
using System.Threading.Tasks;
using Zalvotia.Ics.SteelBar.Clients;
using Zalvotia.Ics.SteelBar.Clients.Dtos;
using Zalvotia.Ics.SteelBar.Web.Pages.SteelBar.Clients.SteelBarClient.ViewModels;
using Microsoft.AspNetCore.Mvc;

namespace Zalvotia.Ics.SteelBar.Web.Pages.SteelBar.Clients.SteelBarClient
{
    public class CreateModalModel : SteelBarPageModel
    {
        [BindProperty]
        public CreateEditSteelBarClientViewModel ViewModel { get; set; }

        private readonly ISteelBarClientAppService _service;
        public CreateModalModel(ISteelBarClientAppService service)
        {
            _service = service;
        }

        public virtual async Task<IActionResult> OnPostAsync()
        {
            var dto = ObjectMapper.Map<CreateEditSteelBarClientViewModel, CreateUpdateSteelBarClientDto>(ViewModel);
            await _service.CreateAsync(dto);
            return NoContent();
        }
    }
}

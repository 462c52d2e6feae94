/*
 * Maps bill and client DTOs into form view models, and those view models into the create/update
 * DTOs that the modals post.
 */
using AutoMapper;
using Zalvotia.Ics.SteelBar.Bills.Dtos;
using Zalvotia.Ics.SteelBar.Clients.Dtos;
using Zalvotia.Ics.SteelBar.Web.Pages.SteelBar.Bills.SteelBarBill.ViewModels;
using Zalvotia.Ics.SteelBar.Web.Pages.SteelBar.Clients.SteelBarClient.ViewModels;

namespace Zalvotia.Ics.SteelBar.Web;

public class SteelBarWebAutoMapperProfile : Profile
{
    public SteelBarWebAutoMapperProfile()
    {
        //Define your AutoMapper configuration here for the Web project.
        //工程
        CreateMap<SteelBarBillDto, CreateEditSteelBarBillViewModel>();
        // Members match by property name; the module registers this profile with validation, so
        // destination members with no match fail configuration validation.
        CreateMap<CreateEditSteelBarBillViewModel, CreateUpdateSteelBarBillDto>();
        //客户
        CreateMap<SteelBarClientDto, CreateEditSteelBarClientViewModel>();
        CreateMap<CreateEditSteelBarClientViewModel, CreateUpdateSteelBarClientDto>();
    }
}

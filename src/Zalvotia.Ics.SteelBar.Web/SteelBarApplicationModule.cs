/*
 * Wires the module. The contracts module registers the localization file, and the application
 * module registers the SQLite DbContext, the repositories and this assembly's AutoMapper profiles.
 * SteelBarDbContext exposes one table per aggregate. The profile defines every entity–DTO map the
 * app services call; the maps are not validated, so a missing map fails only when a service uses
 * it.
 */
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Volo.Abp.AutoMapper;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;
using Zalvotia.Ics.SteelBar.Bills.Dtos;
using Zalvotia.Ics.SteelBar.Bills;
using Zalvotia.Ics.SteelBar.Clients.Dtos;
using Zalvotia.Ics.SteelBar.Clients;
using Zalvotia.Ics.SteelBar.Localization;
using Zalvotia.Ics.SteelBar.Records.Dtos;
using Zalvotia.Ics.SteelBar.Records;

namespace Zalvotia.Ics.SteelBar;

// SteelBarWebModule serves this assembly's texts and app services.
public class SteelBarApplicationContractsModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // Maps the resource to one JSON file, found through the registered virtual file sets; the
        // file's texts object holds the strings.
        Configure<AbpLocalizationOptions>(options => options.Resources[typeof(SteelBarResource)] = "/Localization/SteelBar/en.json");
    }
}

[DependsOn(typeof(SteelBarApplicationContractsModule))]
public class SteelBarHttpApiModule : AbpModule;

[DependsOn(typeof(SteelBarApplicationContractsModule), typeof(AbpAutoMapperModule))]
public class SteelBarApplicationModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // The Default connection string names the SQLite file; the test host points it at a fresh
        // temporary file.
        context.Services.AddAbpDbContext<SteelBarDbContext>((services, options) =>
            options.UseSqlite(services.GetRequiredService<IConfiguration>().GetConnectionString("Default")));
        // No validate argument is passed, so these maps are not checked at start.
        Configure<AbpAutoMapperOptions>(options => options.AddMaps<SteelBarApplicationModule>());
    }
}

public class SteelBarDbContext : DbContext
{
    public SteelBarDbContext(DbContextOptions<SteelBarDbContext> options) : base(options)
    {
    }

    public DbSet<SteelBarBill> SteelBarBills { get; set; }
    public DbSet<SteelBarClient> SteelBarClients { get; set; }
    public DbSet<SteelBarRecord> SteelBarRecords { get; set; }
    public DbSet<SteelBarRecordDetail> SteelBarRecordDetails { get; set; }
    public DbSet<SteelBarRecordImage> SteelBarRecordImages { get; set; }
}

public class SteelBarApplicationAutoMapperProfile : Profile
{
    public SteelBarApplicationAutoMapperProfile()
    {
        CreateMap<SteelBarBill, SteelBarBillDto>();
        CreateMap<CreateUpdateSteelBarBillDto, SteelBarBill>();
        CreateMap<SteelBarClient, SteelBarClientDto>();
        CreateMap<CreateUpdateSteelBarClientDto, SteelBarClient>();
        // ReverseMap is needed because the record services take their DTO as create and update
        // input, so maps from DTO to entity must exist too.
        CreateMap<SteelBarRecord, SteelBarRecordDto>().ReverseMap();
        CreateMap<SteelBarRecordDetail, SteelBarRecordDetailDto>().ReverseMap();
        CreateMap<SteelBarRecordImage, SteelBarRecordImageDto>().ReverseMap();
    }
}

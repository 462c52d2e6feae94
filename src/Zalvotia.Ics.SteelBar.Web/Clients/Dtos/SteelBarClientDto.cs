/*
 * Client payloads: the create/update shape holds the editable fields, and the read shape inherits
 * them and adds the Id.
 */
namespace Zalvotia.Ics.SteelBar.Clients.Dtos;

public class SteelBarClientDto : CreateUpdateSteelBarClientDto
{
    public Guid Id { get; set; }
}

public class CreateUpdateSteelBarClientDto
{
    public string Name { get; set; }
    public string Code { get; set; }
    public string SmsPhoneNumbers { get; set; }
    public string Remark { get; set; }
}

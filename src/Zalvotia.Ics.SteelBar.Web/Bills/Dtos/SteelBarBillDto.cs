/*
 * Bill payloads: the create/update shape holds the editable fields, and the read shape inherits
 * them and adds the Id.
 */
namespace Zalvotia.Ics.SteelBar.Bills.Dtos;

public class SteelBarBillDto : CreateUpdateSteelBarBillDto
{
    public Guid Id { get; set; }
}

public class CreateUpdateSteelBarBillDto
{
    public string BillNo { get; set; }
    public Guid ProjectId { get; set; }
    public string ProjectName { get; set; }
    public string Remark { get; set; }
}

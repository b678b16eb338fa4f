/*
 * Client input with name and code; the stored client adds an Id.
 */
namespace Zalvotia.Ics.Electric.Clients.Dtos;

public class CreateUpdateElectricClientDto
{
    public string Name { get; set; }

    public string Code { get; set; }
}

public class ElectricClientDto : CreateUpdateElectricClientDto
{
    public Guid Id { get; set; }
}

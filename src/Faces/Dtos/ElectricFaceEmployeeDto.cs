/*
 * Marks an employee as chosen for face records; the stored row adds an Id.
 */
namespace Zalvotia.Ics.Electric.Faces.Dtos;

public class CreateUpdateElectricFaceEmployeeDto
{
    public Guid EmployeeId { get; set; }
}

public class ElectricFaceEmployeeDto : CreateUpdateElectricFaceEmployeeDto
{
    public Guid Id { get; set; }
}

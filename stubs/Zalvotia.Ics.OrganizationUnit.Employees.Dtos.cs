// Stands in for the OrganizationUnit module's employee DTOs.
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.OrganizationUnit.Employees.Dtos;

public class EmployeeDto
{
    public Guid Id { get; set; }

    public string Code { get; set; }

    public string Name { get; set; }
}

public class EmployeePagedAndSortedResultRequestDto : PagedAndSortedResultRequestDto;

// Stands in for the OrganizationUnit module's employees, read from the configuration.
using Microsoft.Extensions.Configuration;
using Volo.Abp.DependencyInjection;
using Zalvotia.Ics.OrganizationUnit.Employees.Dtos;

namespace Zalvotia.Ics.OrganizationUnit.Employees;

public class EmployeeAppService(IConfiguration configuration) : ITransientDependency
{
    public List<EmployeeDto> GetAllList() => configuration.GetSection("Employees").Get<List<EmployeeDto>>() ?? [];
}

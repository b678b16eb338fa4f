/*
 * Keeps the employees chosen for face records as rows that hold an EmployeeId, and splits the
 * employee list from EmployeeAppService into chosen and not chosen. Both employee lists load every
 * chosen EmployeeId, filter the whole employee list in memory, then page it with skip and take.
 * Adding maps the input with Mapster and saves; removal goes by EmployeeId, not by the row Id.
 */
using Mapster;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;
using Zalvotia.Ics.Electric.EntityFrameworkCore;
using Zalvotia.Ics.Electric.Faces.Dtos;
using Zalvotia.Ics.OrganizationUnit.Employees;
using Zalvotia.Ics.OrganizationUnit.Employees.Dtos;

namespace Zalvotia.Ics.Electric.Faces;

public interface IElectricFaceEmployeeAppService
{
    Task<ElectricFaceEmployeeDto> CreateAsync(CreateUpdateElectricFaceEmployeeDto input);

    Task DeleteAsync(Guid employeeId);

    Task<PagedResultDto<EmployeeDto>> GetEmployeeListAsync(EmployeePagedAndSortedResultRequestDto input);

    Task<PagedResultDto<EmployeeDto>> GetNotSelectEmployeeListAsync(EmployeePagedAndSortedResultRequestDto input);

    Task<ElectricFaceEmployeeDto> GetAsync(Guid id);

    Task<PagedResultDto<ElectricFaceEmployeeDto>> GetListAsync(PagedAndSortedResultRequestDto input);
}

public class ElectricFaceEmployeeAppService(ElectricDbContext dbContext, EmployeeAppService employeeAppService) : IElectricFaceEmployeeAppService, ITransientDependency
{
    public async Task<ElectricFaceEmployeeDto> CreateAsync(CreateUpdateElectricFaceEmployeeDto input)
    {
        var faceEmployee = dbContext.ElectricFaceEmployees.Add(input.Adapt<ElectricFaceEmployeeDto>()).Entity;
        await dbContext.SaveChangesAsync();
        return faceEmployee;
    }

    /// <summary>
    /// Removes every row for that employee, so repeated CreateAsync calls for one employee are all
    /// undone together; an unknown id removes nothing.
    /// </summary>
    public Task DeleteAsync(Guid employeeId) => dbContext.ElectricFaceEmployees.Where(e => e.EmployeeId == employeeId).ExecuteDeleteAsync();

    public Task<PagedResultDto<EmployeeDto>> GetEmployeeListAsync(EmployeePagedAndSortedResultRequestDto input) => GetEmployeeListAsync(input, true);

    public Task<PagedResultDto<EmployeeDto>> GetNotSelectEmployeeListAsync(EmployeePagedAndSortedResultRequestDto input) => GetEmployeeListAsync(input, false);

    public async Task<ElectricFaceEmployeeDto> GetAsync(Guid id) => await dbContext.ElectricFaceEmployees.FindAsync(id);

    public Task<PagedResultDto<ElectricFaceEmployeeDto>> GetListAsync(PagedAndSortedResultRequestDto input) => dbContext.ElectricFaceEmployees.ToPagedResultAsync(input, "EmployeeId");

    private async Task<PagedResultDto<EmployeeDto>> GetEmployeeListAsync(PagedAndSortedResultRequestDto input, bool selected)
    {
        var employeeIds = await dbContext.ElectricFaceEmployees.Select(e => e.EmployeeId).ToListAsync();
        // Keeps each employee whose membership matches the flag: true keeps the chosen ones, false
        // keeps the rest.
        var employees = employeeAppService.GetAllList().Where(e => employeeIds.Contains(e.Id) == selected).ToList();
        // The total counts all matching employees before the page is cut, and Sorting in the input
        // is not applied. For example, 2 unchosen employees with SkipCount 1 give a total of 2 and
        // the second employee.
        return new(employees.Count, employees.Skip(input.SkipCount).Take(input.MaxResultCount).ToList());
    }
}

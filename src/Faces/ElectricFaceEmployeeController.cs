/*
 * Manages which employees are enrolled for face recognition, at
 * /api/ics/electric/electrics/face-employee, delegating to IElectricFaceEmployeeAppService. POST,
 * DELETE and GET all use the base path and are told apart by HTTP verb. Two employee lists come
 * from the organization unit DTOs: one through employee-list, and one through
 * not-select-employee-list, which lists employees to choose from. Enrolled entries are read by
 * entity id or as a page.
 */
using Zalvotia.Ics.Electric.Localization;
using Zalvotia.Ics.OrganizationUnit.Employees.Dtos;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.Electric.Faces.Dtos;
using Volo.Abp.AspNetCore.Mvc;

namespace Zalvotia.Ics.Electric.Faces;

[RemoteService(Name = "ElectricElectricFaceEmployee")]
[Route("/api/ics/electric/electrics/face-employee")]
public class ElectricFaceEmployeeController : ElectricController, IElectricFaceEmployeeAppService
{
    /// <summary>
    /// All actions forward here unchanged, so enrollment rules such as duplicate handling belong to
    /// the service.
    /// </summary>
    private readonly IElectricFaceEmployeeAppService _service;
    public ElectricFaceEmployeeController(IElectricFaceEmployeeAppService service) => _service = service;

    /// <summary>
    /// 创建
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    [HttpPost]
    [Route("")]
    public virtual Task<ElectricFaceEmployeeDto> CreateAsync(CreateUpdateElectricFaceEmployeeDto input)
    {
        return _service.CreateAsync(input);
    }

    /// <summary>
    /// 删除
    /// </summary>
    /// <param name="employeeId"></param>
    /// <returns></returns>
    [HttpDelete]
    [Route("")]
    public virtual Task DeleteAsync(Guid employeeId)
    {
        // Deletion is keyed by the employee id from the query string, not by the face-employee
        // entity id that GetAsync uses, so callers must pass the right one.
        return _service.DeleteAsync(employeeId);
    }

    /// <summary>
    /// 获取员工列表
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    [HttpGet]
    [Route("employee-list")]
    public virtual Task<PagedResultDto<EmployeeDto>> GetEmployeeListAsync(EmployeePagedAndSortedResultRequestDto input)
    {
        // Returns EmployeeDto pages, not ElectricFaceEmployeeDto, filtered by the organization
        // unit's employee request DTO.
        return _service.GetEmployeeListAsync(input);
    }

    /// <summary>
    /// 获取可选员工列表
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    [HttpGet]
    [Route("not-select-employee-list")]
    public virtual Task<PagedResultDto<EmployeeDto>> GetNotSelectEmployeeListAsync(EmployeePagedAndSortedResultRequestDto input)
    {
        // The same request DTO as employee-list, sent to a separate service method that lists
        // employees to select from.
        return _service.GetNotSelectEmployeeListAsync(input);
    }

    /// <summary>
    /// 获取实体
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    [HttpGet]
    [Route("{id}")]
    public virtual Task<ElectricFaceEmployeeDto> GetAsync(Guid id)
    {
        // Literal routes such as "employee-list" take precedence, so only other Guid segments
        // reach this lookup.
        return _service.GetAsync(id);
    }

    /// <summary>
    /// 获取列表
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    [HttpGet]
    [Route("")]
    public virtual Task<PagedResultDto<ElectricFaceEmployeeDto>> GetListAsync(PagedAndSortedResultRequestDto input)
    {
        // A plain GET on the base path lands here, while DELETE on the same path goes to
        // DeleteAsync.
        return _service.GetListAsync(input);
    }
}

/*
 * Exposes CRUD over clients at /api/ics/electric/clients/client, delegating every call to
 * IElectricClientAppService. POST, PUT, DELETE and GET on the base path or "{id}" are told apart
 * by HTTP verb. "list" returns every client without paging, and the base GET returns one page.
 */
using Zalvotia.Ics.Electric.Clients.Dtos;
using Zalvotia.Ics.Electric.Localization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.AspNetCore.Mvc;

namespace Zalvotia.Ics.Electric.Clients;

[RemoteService(Name = "ElectricElectricClient")]
[Route("/api/ics/electric/clients/client")]
public class ElectricClientController : ElectricController, IElectricClientAppService
{
    /// <summary>
    /// Each action hands its arguments to this service unchanged, so validation and persistence
    /// rules live there.
    /// </summary>
    private readonly IElectricClientAppService _service;
    public ElectricClientController(IElectricClientAppService service) => _service = service;

    /// <summary>
    /// 获取列表
    /// </summary>
    /// <returns></returns>
    [HttpGet]
    [Route("list")]
    public virtual Task<List<ElectricClientDto>> GetAllListAsync()
    {
        return _service.GetAllListAsync();
    }

    /// <summary>
    /// 创建
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    [HttpPost]
    [Route("")]
    public virtual Task<ElectricClientDto> CreateAsync(CreateUpdateElectricClientDto input)
    {
        // Create and update share CreateUpdateElectricClientDto, so one DTO change affects both.
        return _service.CreateAsync(input);
    }

    /// <summary>
    /// 修改
    /// </summary>
    /// <param name="id"></param>
    /// <param name="input"></param>
    /// <returns></returns>
    [HttpPut]
    [Route("{id}")]
    public virtual Task<ElectricClientDto> UpdateAsync(Guid id, CreateUpdateElectricClientDto input)
    {
        // The id comes from the route and the new values from the bound DTO.
        return _service.UpdateAsync(id, input);
    }

    /// <summary>
    /// 删除
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    [HttpDelete]
    [Route("{id}")]
    public virtual Task DeleteAsync(Guid id)
    {
        // DELETE and PUT share the "{id}" route and differ only by verb.
        return _service.DeleteAsync(id);
    }

    /// <summary>
    /// 获取实体
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    [HttpGet]
    [Route("{id}")]
    public virtual Task<ElectricClientDto> GetAsync(Guid id)
    {
        return _service.GetAsync(id);
    }

    /// <summary>
    /// 获取列表
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    [HttpGet]
    [Route("")]
    public virtual Task<PagedResultDto<ElectricClientDto>> GetListAsync(PagedAndSortedResultRequestDto input)
    {
        // Takes the standard PagedAndSortedResultRequestDto, so no client-specific filter is
        // available here.
        return _service.GetListAsync(input);
    }
}

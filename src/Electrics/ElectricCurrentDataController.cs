/*
 * Serves read-only current electrical data at /api/ics/electric/electrics/current-data, forwarding
 * each request to IElectricCurrentDataAppService. It offers a full list, a lookup by key and a
 * paged list, and has no write actions.
 */
using Zalvotia.Ics.Electric.Electrics.Dtos;
using Zalvotia.Ics.Electric.Localization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Electric.Electrics;

[RemoteService(Name = "ElectricElectricCurrentData")]
[Route("/api/ics/electric/electrics/current-data")]
public class ElectricCurrentDataController : ElectricController, IElectricCurrentDataAppService
{
    /// <summary>
    /// Every action returns this service's task directly, so the results and errors are the
    /// service's own.
    /// </summary>
    private readonly IElectricCurrentDataAppService _service;
    public ElectricCurrentDataController(IElectricCurrentDataAppService service) => _service = service;

    /// <summary>
    /// 获取列表
    /// </summary>
    /// <returns></returns>
    [HttpGet]
    [Route("list")]
    public virtual Task<List<ElectricCurrentDataDto>> GetAllListAsync()
    {
        // The literal "list" route wins over "{id}", so this path is never treated as a key.
        return _service.GetAllListAsync();
    }

    /// <summary>
    /// 获取实体
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    [HttpGet]
    [Route("{id}")]
    public virtual Task<ElectricCurrentDataDto> GetAsync(string id)
    {
        // Unlike most controllers here, the key is a string, so any segment other than "list"
        // binds as an id, with no Guid format required.
        return _service.GetAsync(id);
    }

    /// <summary>
    /// 获取列表
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    [HttpGet]
    [Route("")]
    public virtual Task<PagedResultDto<ElectricCurrentDataDto>> GetListAsync(PagedAndSortedResultRequestDto input)
    {
        // Uses the generic paging DTO, so only skip, max count and sorting are available, with no
        // other filters.
        return _service.GetListAsync(input);
    }
}

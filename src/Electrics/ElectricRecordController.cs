/*
 * Provides read-only access to electrical records at /api/ics/electric/electrics/record, passing
 * requests to IElectricRecordAppService. It has only a single-record lookup and a filtered, paged
 * list, with no create, update or delete.
 */
using Zalvotia.Ics.Electric.Electrics.Dtos;
using Zalvotia.Ics.Electric.Localization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.AspNetCore.Mvc;

namespace Zalvotia.Ics.Electric.Electrics;

[RemoteService(Name = "ElectricElectricRecord")]
[Route("/api/ics/electric/electrics/record")]
public class ElectricRecordController : ElectricController, IElectricRecordAppService
{
    /// <summary>
    /// The injected service does all the work, and this controller adds only the routing.
    /// </summary>
    private readonly IElectricRecordAppService _service;
    public ElectricRecordController(IElectricRecordAppService service) => _service = service;

    /// <summary>
    /// 获取实体
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    [HttpGet]
    [Route("{id}")]
    public virtual Task<ElectricRecordDto> GetAsync(Guid id)
    {
        // The id must parse as a Guid, and the service decides what a missing record returns.
        return _service.GetAsync(id);
    }

    /// <summary>
    /// 获取列表
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    [HttpGet]
    [Route("")]
    public virtual Task<PagedResultDto<ElectricRecordDto>> GetListAsync(ElectricRecordPagedAndSortedResultRequestDto input)
    {
        // The record-specific request DTO carries the filters as well as the paging and sorting
        // values.
        return _service.GetListAsync(input);
    }
}

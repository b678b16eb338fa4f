/*
 * Exposes face recognition records at /api/ics/electric/electrics/face-record, forwarding each
 * call to IElectricFaceRecordAppService. Records can be created directly here, and
 * CallbackController creates them too through its own route. Reads cover a time range, today, a
 * single id and a filtered page.
 */
using Zalvotia.Ics.Electric.Faces.Dtos;
using Zalvotia.Ics.Electric.Localization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.AspNetCore.Mvc;

namespace Zalvotia.Ics.Electric.Faces;

[RemoteService(Name = "ElectricElectricFaceRecord")]
[Route("/api/ics/electric/electrics/face-record")]
public class ElectricFaceRecordController : ElectricController, IElectricFaceRecordAppService
{
    /// <summary>
    /// Each action returns this service's task directly, so any exception or empty result passes
    /// through unchanged.
    /// </summary>
    private readonly IElectricFaceRecordAppService _service;
    public ElectricFaceRecordController(IElectricFaceRecordAppService service) => _service = service;

    /// <summary>
    /// 创建
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    [HttpPost]
    [Route("")]
    public virtual Task<ElectricFaceRecordDto> CreateAsync(CreateUpdateElectricFaceRecordDto input)
    {
        // Unlike the callback route, this takes the DTO as posted, with no image upload and no
        // tenant switch.
        return _service.CreateAsync(input);
    }

    /// <summary>
    /// 获取列表
    /// </summary>
    /// <param name="beginTime"></param>
    /// <param name="endTime"></param>
    /// <returns></returns>
    [HttpGet]
    [Route("list")]
    public virtual Task<List<ElectricFaceRecordDto>> GetAllListAsync(DateTime beginTime, DateTime endTime)
    {
        // beginTime and endTime come from the query string, and the service alone interprets the
        // range.
        return _service.GetAllListAsync(beginTime, endTime);
    }

    /// <summary>
    /// 获取今日列表
    /// </summary>
    /// <returns></returns>
    [HttpGet]
    [Route("today-list")]
    public virtual Task<List<ElectricFaceRecordDto>> GetTodayListAsync()
    {
        // The service defines what counts as today.
        return _service.GetTodayListAsync();
    }

    /// <summary>
    /// 获取实体
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    [HttpGet]
    [Route("{id}")]
    public virtual Task<ElectricFaceRecordDto> GetAsync(Guid id)
    {
        // Literal routes "list" and "today-list" outrank this template, so they never bind as ids.
        return _service.GetAsync(id);
    }

    /// <summary>
    /// 获取列表
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    [HttpGet]
    [Route("")]
    public virtual Task<PagedResultDto<ElectricFaceRecordDto>> GetListAsync(ElectricFaceRecordPagedAndSortedResultRequestDto input)
    {
        // The face-record request DTO carries the filters along with the paging and sorting
        // values.
        return _service.GetListAsync(input);
    }
}

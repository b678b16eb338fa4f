/*
 * Exposes alert records over HTTP under /api/ics/electric/alerts/alert-record, passing each call
 * unchanged to the injected IElectricAlertRecordAppService. Because the controller implements that
 * same interface, its public surface is kept in step with the service contract, and each action
 * only adds a verb and a route. Reads cover the full list, today's list, per-type and per-level
 * reports, an unread count, a lookup by client and alert type, and single or paged records. The
 * only write is closing an alert.
 */
using Zalvotia.Ics.Electric.Alerts.Dtos;
using Zalvotia.Ics.Electric.Enums;
using Zalvotia.Ics.Electric.Localization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.AspNetCore.Mvc;

namespace Zalvotia.Ics.Electric.Alerts;

[RemoteService(Name = "ElectricElectricAlertRecord")]
[Route("/api/ics/electric/alerts/alert-record")]
public class ElectricAlertRecordController : ElectricController, IElectricAlertRecordAppService
{
    /// <summary>
    /// Every action forwards to this service and returns its task, so results, exceptions and empty
    /// lists come straight from it.
    /// </summary>
    private readonly IElectricAlertRecordAppService _service;
    public ElectricAlertRecordController(IElectricAlertRecordAppService service) => _service = service;

    /// <summary>
    /// 结束报警
    /// </summary>
    /// <param name="id"></param>
    /// <param name="IsClose"></param>
    /// <param name="CloserId"></param>
    /// <param name="closerName"></param>
    /// <param name="CloseTime"></param>
    /// <param name="CloseContent"></param>
    /// <returns></returns>
    [HttpPost]
    [Route("{id}/close/{CloserId}")]
    public virtual Task<ElectricAlertRecordDto> CloseAsync(Guid id, bool IsClose, Guid? CloserId, string closerName, DateTime? CloseTime, string CloseContent)
    {
        // The route supplies id and CloserId, so a request matches only when both segments are
        // present, even though CloserId is nullable. IsClose, closerName, CloseTime and
        // CloseContent come from other request values through model binding.
        return _service.CloseAsync(id,IsClose,CloserId,closerName,CloseTime,CloseContent);
    }

    /// <summary>
    /// 获取全部列表
    /// </summary>
    /// <returns></returns>
    [HttpGet]
    [Route("list")]
    public virtual Task<List<ElectricAlertRecordDto>> GetAllListAsync()
    {
        // The literal path "list" outranks the "{id}" template in routing, so GET
        // .../alert-record/list reaches this action and not GetAsync.
        return _service.GetAllListAsync();
    }

    /// <summary>
    /// 获取今日列表
    /// </summary>
    /// <returns></returns>
    [HttpGet]
    [Route("today-list")]
    public virtual Task<List<ElectricAlertRecordDto>> GetTodayListAsync()
    {
        return _service.GetTodayListAsync();
    }


    /// <summary>
    /// 获取报警类型报表
    /// </summary>
    /// <returns></returns>
    [HttpGet]
    [Route("alert-type-report-list")]
    public virtual Task<List<ElectricAlertTypeReport>> GetAlertTypeReportListAsync()
    {
        return _service.GetAlertTypeReportListAsync();
    }

    /// <summary>
    /// 获取报警级别报表
    /// </summary>
    /// <returns></returns>
    [HttpGet]
    [Route("alert-level-report-list")]
    public virtual Task<List<ElectricAlertLevelReport>> GetAlertLevelReportListAsync()
    {
        return _service.GetAlertLevelReportListAsync();
    }

    /// <summary>
    /// 获取限流报警
    /// </summary>
    /// <param name="clientId"></param>
    /// <param name="alertType"></param>
    /// <returns></returns>
    [HttpGet]
    [Route("cache/{clientId}")]
    public virtual Task<ElectricAlertRecordDto> GetCacheAsync(Guid clientId, ElectricAlertType alertType)
    {
        // clientId comes from the path, and alertType is bound by model binding as an
        // ElectricAlertType value.
        return _service.GetCacheAsync(clientId, alertType);
    }

    /// <summary>
    /// 获取未读报警数
    /// </summary>
    /// <returns></returns>
    [HttpGet]
    [Route("count")]
    public virtual Task<ElectricAlertRecordCountDto> GetCountAsync()
    {
        return _service.GetCountAsync();
    }

    /// <summary>
    /// 获取实体
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    [HttpGet]
    [Route("{id}")]
    public virtual Task<ElectricAlertRecordDto> GetAsync(Guid id)
    {
        // Literal routes such as "count", "today-list" and "list" take precedence, so only other
        // single segments reach this action as an id.
        return _service.GetAsync(id);
    }

    /// <summary>
    /// 获取列表
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    [HttpGet]
    [Route("")]
    public virtual Task<PagedResultDto<ElectricAlertRecordDto>> GetListAsync(ElectricAlertRecordPagedAndSortedResultRequestDto input)
    {
        // The empty route shares its path with the controller prefix, so a plain GET on the base
        // path returns a page filtered and sorted by the request DTO.
        return _service.GetListAsync(input);
    }
}

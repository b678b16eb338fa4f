/*
 * Reads and closes alert records directly through ElectricDbContext, returning the stored rows
 * themselves as DTOs. Full and today lists put the newest AlertTime first. The type and level
 * reports group all rows, closed or not, and count each group. Open alerts (IsClose false) drive
 * both the count and the cache lookup, so closing one through CloseAsync takes it out of both.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;
using Zalvotia.Ics.Electric.Alerts.Dtos;
using Zalvotia.Ics.Electric.EntityFrameworkCore;
using Zalvotia.Ics.Electric.Enums;

namespace Zalvotia.Ics.Electric.Alerts;

public interface IElectricAlertRecordAppService
{
    Task<ElectricAlertRecordDto> CloseAsync(Guid id, bool IsClose, Guid? CloserId, string closerName, DateTime? CloseTime, string CloseContent);

    Task<List<ElectricAlertRecordDto>> GetAllListAsync();

    Task<List<ElectricAlertRecordDto>> GetTodayListAsync();

    Task<List<ElectricAlertTypeReport>> GetAlertTypeReportListAsync();

    Task<List<ElectricAlertLevelReport>> GetAlertLevelReportListAsync();

    Task<ElectricAlertRecordDto> GetCacheAsync(Guid clientId, ElectricAlertType alertType);

    Task<ElectricAlertRecordCountDto> GetCountAsync();

    Task<ElectricAlertRecordDto> GetAsync(Guid id);

    Task<PagedResultDto<ElectricAlertRecordDto>> GetListAsync(ElectricAlertRecordPagedAndSortedResultRequestDto input);
}

public class ElectricAlertRecordAppService(ElectricDbContext dbContext) : IElectricAlertRecordAppService, ITransientDependency
{
    public async Task<ElectricAlertRecordDto> CloseAsync(Guid id, bool IsClose, Guid? CloserId, string closerName, DateTime? CloseTime, string CloseContent)
    {
        var alert = await dbContext.ElectricAlertRecords.FindAsync(id);
        alert.IsClose = IsClose;
        alert.CloserId = CloserId;
        alert.CloserName = closerName;
        // A null CloseTime falls back to the server's local clock, so a caller that sends only
        // IsClose and a name still gets a close time stored.
        alert.CloseTime = CloseTime ?? DateTime.Now;
        alert.CloseContent = CloseContent;
        await dbContext.SaveChangesAsync();
        return alert;
    }

    public Task<List<ElectricAlertRecordDto>> GetAllListAsync() => dbContext.ElectricAlertRecords.OrderByDescending(a => a.AlertTime).ToListAsync();

    /// <summary>
    /// Compares against local midnight with no upper bound, so every alert from 00:00 today onward
    /// matches.
    /// </summary>
    public Task<List<ElectricAlertRecordDto>> GetTodayListAsync() =>
        dbContext.ElectricAlertRecords.Where(a => a.AlertTime >= DateTime.Today).OrderByDescending(a => a.AlertTime).ToListAsync();

    public Task<List<ElectricAlertTypeReport>> GetAlertTypeReportListAsync() =>
        dbContext.ElectricAlertRecords.GroupBy(a => a.AlertType).Select(g => new ElectricAlertTypeReport { AlertType = g.Key, Count = g.Count() }).ToListAsync();

    public Task<List<ElectricAlertLevelReport>> GetAlertLevelReportListAsync() =>
        dbContext.ElectricAlertRecords.GroupBy(a => a.AlertLevel).Select(g => new ElectricAlertLevelReport { AlertLevel = g.Key, Count = g.Count() }).ToListAsync();

    /// <summary>
    /// Returns the newest open alert for one client and type, or null if there is none. With open
    /// alerts at 09:00 and 08:00, the 09:00 one comes back until it is closed, and after that the
    /// 08:00 one.
    /// </summary>
    public Task<ElectricAlertRecordDto> GetCacheAsync(Guid clientId, ElectricAlertType alertType) =>
        dbContext.ElectricAlertRecords.Where(a => a.ClientId == clientId && a.AlertType == alertType && !a.IsClose).OrderByDescending(a => a.AlertTime).FirstOrDefaultAsync();

    /// <summary>
    /// Counts open alerts only, not all rows.
    /// </summary>
    public async Task<ElectricAlertRecordCountDto> GetCountAsync() => new() { Count = await dbContext.ElectricAlertRecords.CountAsync(a => !a.IsClose) };

    public async Task<ElectricAlertRecordDto> GetAsync(Guid id) => await dbContext.ElectricAlertRecords.FindAsync(id);

    /// <summary>
    /// WhereIf adds each condition only when its filter has a value, so with neither set every
    /// alert is paged; without a Sorting value the newest AlertTime comes first.
    /// </summary>
    public Task<PagedResultDto<ElectricAlertRecordDto>> GetListAsync(ElectricAlertRecordPagedAndSortedResultRequestDto input) =>
        dbContext.ElectricAlertRecords
            .WhereIf(input.ClientId.HasValue, a => a.ClientId == input.ClientId)
            .WhereIf(input.AlertType.HasValue, a => a.AlertType == input.AlertType)
            .ToPagedResultAsync(input, "AlertTime desc");
}

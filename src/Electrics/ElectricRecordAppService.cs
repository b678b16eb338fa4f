/*
 * Reads voltage and current records from ElectricDbContext, either by Id or by page, optionally
 * narrowed to one client.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;
using Zalvotia.Ics.Electric.Electrics.Dtos;
using Zalvotia.Ics.Electric.EntityFrameworkCore;

namespace Zalvotia.Ics.Electric.Electrics;

public interface IElectricRecordAppService
{
    Task<ElectricRecordDto> GetAsync(Guid id);

    Task<PagedResultDto<ElectricRecordDto>> GetListAsync(ElectricRecordPagedAndSortedResultRequestDto input);
}

public class ElectricRecordAppService(ElectricDbContext dbContext) : IElectricRecordAppService, ITransientDependency
{
    public async Task<ElectricRecordDto> GetAsync(Guid id) => await dbContext.ElectricRecords.FindAsync(id);

    /// <summary>
    /// Without a ClientId every record is paged; by default the newest RecordTime comes first, and
    /// any Sorting in the input overrides that.
    /// </summary>
    public Task<PagedResultDto<ElectricRecordDto>> GetListAsync(ElectricRecordPagedAndSortedResultRequestDto input) =>
        dbContext.ElectricRecords.WhereIf(input.ClientId.HasValue, r => r.ClientId == input.ClientId).ToPagedResultAsync(input, "RecordTime desc");
}

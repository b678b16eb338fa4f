/*
 * Creates and reads face records in ElectricDbContext. A new record takes the current ABP tenant's
 * Id rather than any value from the input. The range and today lists filter on RecordTime and put
 * the newest first; paging can narrow to one employee code.
 */
using Mapster;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;
using Volo.Abp.MultiTenancy;
using Zalvotia.Ics.Electric.EntityFrameworkCore;
using Zalvotia.Ics.Electric.Faces.Dtos;

namespace Zalvotia.Ics.Electric.Faces;

public interface IElectricFaceRecordAppService
{
    Task<ElectricFaceRecordDto> CreateAsync(CreateUpdateElectricFaceRecordDto input);

    Task<List<ElectricFaceRecordDto>> GetAllListAsync(DateTime beginTime, DateTime endTime);

    Task<List<ElectricFaceRecordDto>> GetTodayListAsync();

    Task<ElectricFaceRecordDto> GetAsync(Guid id);

    Task<PagedResultDto<ElectricFaceRecordDto>> GetListAsync(ElectricFaceRecordPagedAndSortedResultRequestDto input);
}

public class ElectricFaceRecordAppService(ElectricDbContext dbContext, ICurrentTenant currentTenant) : IElectricFaceRecordAppService, ITransientDependency
{
    public async Task<ElectricFaceRecordDto> CreateAsync(CreateUpdateElectricFaceRecordDto input)
    {
        var record = input.Adapt<ElectricFaceRecordDto>();
        // Set after mapping, so the tenant comes from the ambient context; the input type has no
        // tenant field.
        record.TenantId = currentTenant.Id;
        dbContext.ElectricFaceRecords.Add(record);
        await dbContext.SaveChangesAsync();
        return record;
    }

    /// <summary>
    /// Both bounds are inclusive, so a record stamped exactly at endTime is included.
    /// </summary>
    public Task<List<ElectricFaceRecordDto>> GetAllListAsync(DateTime beginTime, DateTime endTime) =>
        dbContext.ElectricFaceRecords.Where(r => r.RecordTime >= beginTime && r.RecordTime <= endTime).OrderByDescending(r => r.RecordTime).ToListAsync();

    /// <summary>
    /// Spans local midnight to the next midnight, both inclusive, so a record at exactly 00:00
    /// tomorrow also appears.
    /// </summary>
    public Task<List<ElectricFaceRecordDto>> GetTodayListAsync() => GetAllListAsync(DateTime.Today, DateTime.Today.AddDays(1));

    public async Task<ElectricFaceRecordDto> GetAsync(Guid id) => await dbContext.ElectricFaceRecords.FindAsync(id);

    public Task<PagedResultDto<ElectricFaceRecordDto>> GetListAsync(ElectricFaceRecordPagedAndSortedResultRequestDto input) =>
        dbContext.ElectricFaceRecords.WhereIf(!input.EmployeeCode.IsNullOrWhiteSpace(), r => r.EmployeeCode == input.EmployeeCode).ToPagedResultAsync(input, "RecordTime desc");
}

/*
 * Serves current readings read-only from ElectricDbContext. Both the full list and, by default,
 * each page are ordered by the string Id.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;
using Zalvotia.Ics.Electric.Electrics.Dtos;
using Zalvotia.Ics.Electric.EntityFrameworkCore;

namespace Zalvotia.Ics.Electric.Electrics;

public interface IElectricCurrentDataAppService
{
    Task<List<ElectricCurrentDataDto>> GetAllListAsync();

    Task<ElectricCurrentDataDto> GetAsync(string id);

    Task<PagedResultDto<ElectricCurrentDataDto>> GetListAsync(PagedAndSortedResultRequestDto input);
}

public class ElectricCurrentDataAppService(ElectricDbContext dbContext) : IElectricCurrentDataAppService, ITransientDependency
{
    /// <summary>
    /// The order is by string, so for example "C10" sorts before "C2".
    /// </summary>
    public Task<List<ElectricCurrentDataDto>> GetAllListAsync() => dbContext.ElectricCurrentDatas.OrderBy(d => d.Id).ToListAsync();

    public async Task<ElectricCurrentDataDto> GetAsync(string id) => await dbContext.ElectricCurrentDatas.FindAsync(id);

    public Task<PagedResultDto<ElectricCurrentDataDto>> GetListAsync(PagedAndSortedResultRequestDto input) => dbContext.ElectricCurrentDatas.ToPagedResultAsync(input, "Id");
}

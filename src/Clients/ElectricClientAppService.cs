/*
 * Create, read, update and delete for clients, where the client DTO itself is the stored row.
 * Creation maps the input with Mapster into a new row; updates copy the input onto the tracked row
 * and save. The full list is sorted by name, and so are pages by default.
 */
using Mapster;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;
using Zalvotia.Ics.Electric.Clients.Dtos;
using Zalvotia.Ics.Electric.EntityFrameworkCore;

namespace Zalvotia.Ics.Electric.Clients;

public interface IElectricClientAppService
{
    Task<List<ElectricClientDto>> GetAllListAsync();

    Task<ElectricClientDto> CreateAsync(CreateUpdateElectricClientDto input);

    Task<ElectricClientDto> UpdateAsync(Guid id, CreateUpdateElectricClientDto input);

    Task DeleteAsync(Guid id);

    Task<ElectricClientDto> GetAsync(Guid id);

    Task<PagedResultDto<ElectricClientDto>> GetListAsync(PagedAndSortedResultRequestDto input);
}

public class ElectricClientAppService(ElectricDbContext dbContext) : IElectricClientAppService, ITransientDependency
{
    public Task<List<ElectricClientDto>> GetAllListAsync() => dbContext.ElectricClients.OrderBy(c => c.Name).ToListAsync();

    public async Task<ElectricClientDto> CreateAsync(CreateUpdateElectricClientDto input)
    {
        // The mapped Id is Guid.Empty; EF Core generates a GUID key when the row is added, so the
        // returned client carries its new Id.
        var client = dbContext.ElectricClients.Add(input.Adapt<ElectricClientDto>()).Entity;
        await dbContext.SaveChangesAsync();
        return client;
    }

    public async Task<ElectricClientDto> UpdateAsync(Guid id, CreateUpdateElectricClientDto input)
    {
        // Adapt into an existing object copies Name and Code onto the tracked entity, so
        // SaveChangesAsync writes the changes back.
        var client = input.Adapt(await dbContext.ElectricClients.FindAsync(id));
        await dbContext.SaveChangesAsync();
        return client;
    }

    /// <summary>
    /// ExecuteDeleteAsync runs a single SQL delete without loading or tracking the row; an unknown
    /// id deletes nothing.
    /// </summary>
    public Task DeleteAsync(Guid id) => dbContext.ElectricClients.Where(c => c.Id == id).ExecuteDeleteAsync();

    public async Task<ElectricClientDto> GetAsync(Guid id) => await dbContext.ElectricClients.FindAsync(id);

    public Task<PagedResultDto<ElectricClientDto>> GetListAsync(PagedAndSortedResultRequestDto input) => dbContext.ElectricClients.ToPagedResultAsync(input, "Name");
}

/*
 * The EF Core context maps each DTO class directly to a table. A shared paging helper turns any
 * query plus a paging request into a total count and one page of rows.
 */
using System.Linq.Dynamic.Core;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.Electric.Alerts.Dtos;
using Zalvotia.Ics.Electric.Clients.Dtos;
using Zalvotia.Ics.Electric.Electrics.Dtos;
using Zalvotia.Ics.Electric.Faces.Dtos;

namespace Zalvotia.Ics.Electric.EntityFrameworkCore;

public class ElectricDbContext(DbContextOptions<ElectricDbContext> options) : DbContext(options)
{
    public DbSet<ElectricClientDto> ElectricClients { get; set; }

    public DbSet<ElectricCurrentDataDto> ElectricCurrentDatas { get; set; }

    public DbSet<ElectricRecordDto> ElectricRecords { get; set; }

    public DbSet<ElectricAlertRecordDto> ElectricAlertRecords { get; set; }

    public DbSet<ElectricFaceEmployeeDto> ElectricFaceEmployees { get; set; }

    public DbSet<ElectricFaceRecordDto> ElectricFaceRecords { get; set; }
}

public static class ElectricQueryableExtensions
{
    /// <summary>
    /// Counts the whole filtered query before paging, then sorts with a Dynamic LINQ string
    /// (input.Sorting, else the default) and takes one page. For example, 3 rows with SkipCount 1
    /// and MaxResultCount 1 give a total of 3 and just the second row.
    /// </summary>
    public static async Task<PagedResultDto<T>> ToPagedResultAsync<T>(this IQueryable<T> query, PagedAndSortedResultRequestDto input, string defaultSorting) =>
        new(await query.CountAsync(), await query.OrderBy(input.Sorting ?? defaultSorting).PageBy(input.SkipCount, input.MaxResultCount).ToListAsync());
}

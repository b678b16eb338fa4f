// Stands in for Volo.Abp.Ddd.Application.Contracts' paging DTOs.
namespace Volo.Abp.Application.Dtos;

public class PagedAndSortedResultRequestDto
{
    public int SkipCount { get; set; }

    public int MaxResultCount { get; set; } = 10;

    public string Sorting { get; set; }
}

/// <summary>
/// Unlike ABP's, both properties here are read-only.
/// </summary>
public class PagedResultDto<T>(long totalCount, IReadOnlyList<T> items)
{
    public long TotalCount { get; } = totalCount;

    public IReadOnlyList<T> Items { get; } = items;
}

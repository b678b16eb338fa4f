/*
 * Shapes for alert records: the record class, which ElectricDbContext also stores directly as a
 * table row; a paging request with optional client and type filters; and the count and per-type
 * and per-level tallies that the alert service returns.
 */
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.Electric.Enums;

namespace Zalvotia.Ics.Electric.Alerts.Dtos;

public class ElectricAlertRecordDto
{
    public Guid Id { get; set; }

    public Guid ClientId { get; set; }

    public ElectricAlertType AlertType { get; set; }

    public ElectricAlertLevel AlertLevel { get; set; }

    public DateTime AlertTime { get; set; }

    /// <summary>
    /// False marks the alert as open; only open alerts feed the open count and the cache lookup.
    /// </summary>
    public bool IsClose { get; set; }

    public Guid? CloserId { get; set; }

    public string CloserName { get; set; }

    public DateTime? CloseTime { get; set; }

    public string CloseContent { get; set; }
}

public class ElectricAlertRecordPagedAndSortedResultRequestDto : PagedAndSortedResultRequestDto
{
    public Guid? ClientId { get; set; }

    public ElectricAlertType? AlertType { get; set; }
}

public class ElectricAlertRecordCountDto
{
    public int Count { get; set; }
}

public class ElectricAlertTypeReport
{
    public ElectricAlertType AlertType { get; set; }

    public int Count { get; set; }
}

public class ElectricAlertLevelReport
{
    public ElectricAlertLevel AlertLevel { get; set; }

    public int Count { get; set; }
}

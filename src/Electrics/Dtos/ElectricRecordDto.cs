/*
 * A timestamped voltage and current record for a client, stored as a table row, plus a paging
 * request that can narrow the records to one client.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Electric.Electrics.Dtos;

public class ElectricRecordDto
{
    public Guid Id { get; set; }

    public Guid ClientId { get; set; }

    public double Voltage { get; set; }

    public double Current { get; set; }

    public DateTime RecordTime { get; set; }
}

public class ElectricRecordPagedAndSortedResultRequestDto : PagedAndSortedResultRequestDto
{
    public Guid? ClientId { get; set; }
}

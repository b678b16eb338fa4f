/*
 * Face records: the input fields, the stored row that adds an Id and a tenant set at creation, and
 * a paging request that filters by employee code.
 */
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Electric.Faces.Dtos;

public class CreateUpdateElectricFaceRecordDto
{
    public DateTime RecordTime { get; set; }

    public string DeviceNo { get; set; }

    public string EmployeeCode { get; set; }

    public string EmployeeName { get; set; }

    public string FaceImageUrl { get; set; }

    public string SrcImageUrl { get; set; }
}

public class ElectricFaceRecordDto : CreateUpdateElectricFaceRecordDto
{
    public Guid Id { get; set; }

    public Guid? TenantId { get; set; }
}

public class ElectricFaceRecordPagedAndSortedResultRequestDto : PagedAndSortedResultRequestDto
{
    public string EmployeeCode { get; set; }
}

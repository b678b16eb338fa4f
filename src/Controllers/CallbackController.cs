/*
 * Receives face recognition callbacks as form posts. It stores the optional face image through the
 * upload service, maps the callback fields to a face record DTO and creates the record under the
 * tenant named in the query string. The response body is the new record id as a string.
 */
using Zalvotia.Abp.Upload.Uploads;
using Zalvotia.Ics.AccessControl.Heils.Records.Dtos;
using Zalvotia.Ics.Electric.Faces;
using Zalvotia.Ics.Electric.Faces.Dtos;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp;
using Volo.Abp.AspNetCore.Mvc;

namespace Zalvotia.Ics.Electric.Controllers;

[RemoteService]
[Route("api/ics/electric/face-record")]
public class CallbackController : ElectricController
{
    /// <summary>
    /// Saves the record after the tenant switch.
    /// </summary>
    private readonly IElectricFaceRecordAppService _electricFaceRecordAppService;
    /// <summary>
    /// Stores the image before the tenant switch, so the upload runs in the request's original
    /// tenant context.
    /// </summary>
    private readonly IUploadFileAppService _uploadFileAppService;

    public CallbackController(IElectricFaceRecordAppService electricFaceRecordAppService, IUploadFileAppService uploadFileAppService)
    {
        _electricFaceRecordAppService = electricFaceRecordAppService;
        _uploadFileAppService = uploadFileAppService;
    }

    /// <summary>
    /// 回调接口
    /// </summary>
    /// <param name="tenantId"></param>
    /// <param name="input"></param>
    /// <returns></returns>
    [HttpPost]
    [Route("callback")]
    public async Task<string> CallbackAsync([FromQuery]Guid? tenantId, [FromForm] FaceCallbackDto input)
    {
        // A missing or zero-length image skips the upload, so FaceImageUrl keeps whatever value
        // the form posted.
        if (input.FaceImage != null && input.FaceImage.Length > 0)
        {
            // A fresh Guid in the file name makes each upload unique, for example
            // face_electric_<guid>.jpg.
            input.FaceImageUrl = await _uploadFileAppService.SaveImageAsync($"face_electric_{Guid.NewGuid()}.jpg", input.FaceImage);
        }

        // RecognizeTime is read as Unix milliseconds and converted to the server's local time, so
        // 0 becomes 1970-01-01 00:00 UTC expressed in local time.
        var createInput = new CreateUpdateElectricFaceRecordDto
        {
            RecordTime = DateTimeOffset.FromUnixTimeMilliseconds(input.RecognizeTime).LocalDateTime,
            DeviceNo = input.DeviceNumber,
            EmployeeCode = input.PersonNumber,
            EmployeeName = input.Name,
            FaceImageUrl = input.FaceImageUrl,
            SrcImageUrl = input.SrcFaceImageUrl
        };

        // A null tenantId switches to the host side, and the previous tenant is restored when the
        // using block ends.
        using (CurrentTenant.Change(tenantId))
        {
            return (await _electricFaceRecordAppService.CreateAsync(createInput)).Id.ToString();
        }
    }

}

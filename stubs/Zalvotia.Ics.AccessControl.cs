// Stands in for the AccessControl module's callback DTO.
namespace Zalvotia.Ics.AccessControl.Heils.Records.Dtos;

public class FaceCallbackDto
{
    public string DeviceNumber { get; set; }

    public string PersonNumber { get; set; }

    public string Name { get; set; }

    public long RecognizeTime { get; set; }

    public byte[] FaceImage { get; set; }

    public string FaceImageUrl { get; set; }

    public string SrcFaceImageUrl { get; set; }
}

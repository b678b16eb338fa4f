// Stands in for the Upload module's file service, saving to wwwroot/uploads.
using Microsoft.AspNetCore.Hosting;
using Volo.Abp.DependencyInjection;

namespace Zalvotia.Abp.Upload.Uploads;

public interface IUploadFileAppService
{
    Task<string> SaveImageAsync(string fileName, byte[] bytes);
}

public class UploadFileAppService(IWebHostEnvironment environment) : IUploadFileAppService, ITransientDependency
{
    public async Task<string> SaveImageAsync(string fileName, byte[] bytes)
    {
        await File.WriteAllBytesAsync(Path.Combine(environment.WebRootPath, "uploads", fileName), bytes);
        return $"/uploads/{fileName}";
    }
}

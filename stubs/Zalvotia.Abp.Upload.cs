// Stands in for the Upload module.
using Volo.Abp.Modularity;

namespace Zalvotia.Abp.Upload;

public class UploadApplicationContractsModule : AbpModule;

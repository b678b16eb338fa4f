/*
 * Registers the Electric HTTP API with ABP's module system. The DependsOn attributes make the
 * contracts, MVC and upload modules configure first. Pre-configuration adds this assembly as an
 * MVC application part so its controllers are discovered. Configuration then lets the Electric
 * localization resource inherit the AbpUi texts.
 */
using Zalvotia.Abp.Upload;
using Microsoft.Extensions.DependencyInjection;
using Localization.Resources.AbpUi;
using Zalvotia.Ics.Electric.Localization;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.Electric;

[DependsOn(typeof(ElectricApplicationContractsModule))]
[DependsOn(typeof(AbpAspNetCoreMvcModule))]
[DependsOn(typeof(UploadApplicationContractsModule))]
public class ElectricHttpApiModule : AbpModule
{
    public override void PreConfigureServices(ServiceConfigurationContext context)
    {
        PreConfigure<IMvcBuilder>(mvcBuilder =>
        {
            // Adds the part only if it is absent, so a repeated registration does not add the same
            // controllers twice.
            mvcBuilder.AddApplicationPartIfNotExists(typeof(ElectricHttpApiModule).Assembly);
        });
    }

    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpLocalizationOptions>(options =>
        {
            // ElectricResource must already be registered in options.Resources by this point for
            // Get to find it.
            options.Resources
                .Get<ElectricResource>()
                .AddBaseTypes(typeof(AbpUiResource));
        });
    }
}

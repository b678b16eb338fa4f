// Stands in for Volo.Abp.AspNetCore.Mvc.
using System.Reflection;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ApplicationModels;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Modularity;
using Volo.Abp.MultiTenancy;
using Volo.Abp.Reflection;

namespace Volo.Abp.AspNetCore.Mvc;

public class AbpAspNetCoreMvcModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // Registers only controllers and this body-binding convention; ABP's real module
        // configures far more, such as conventional controllers built from application services.
        var mvcBuilder = context.Services.AddControllers(options => options.Conventions.Add(new AbpBodyBindingConvention()));
        context.Services.ExecutePreConfiguredActions(mvcBuilder);
    }
}

public class AbpBodyBindingConvention : IApplicationModelConvention
{
    public void Apply(ApplicationModel application)
    {
        foreach (var action in application.Controllers.SelectMany(c => c.Actions)
                     .Where(a => a.Attributes.OfType<HttpMethodAttribute>().SelectMany(m => m.HttpMethods).Any(m => m is "POST" or "PUT")))
        {
            foreach (var parameter in action.Parameters.Where(p => p.BindingInfo?.BindingSource == null && !TypeHelper.IsPrimitiveExtended(p.ParameterType, includeEnums: true)))
            {
                (parameter.BindingInfo ??= new BindingInfo()).BindingSource = BindingSource.Body;
            }
        }
    }
}

public abstract class AbpController : Controller
{
    protected Type LocalizationResource { get; set; }

    protected ICurrentTenant CurrentTenant => HttpContext.RequestServices.GetRequiredService<ICurrentTenant>();
}

public static class AbpMvcBuilderExtensions
{
    public static void AddApplicationPartIfNotExists(this IMvcBuilder mvcBuilder, Assembly assembly)
    {
        if (!mvcBuilder.PartManager.ApplicationParts.OfType<AssemblyPart>().Any(p => p.Assembly == assembly))
        {
            mvcBuilder.AddApplicationPart(assembly);
        }
    }
}

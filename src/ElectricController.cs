using Zalvotia.Ics.Electric.Localization;
using Volo.Abp.AspNetCore.Mvc;

namespace Zalvotia.Ics.Electric;

/// <summary>
/// Base class for the module's controllers, giving them ElectricResource as the localizer.
/// </summary>
public abstract class ElectricController : AbpController
{
    protected ElectricController()
    {
        LocalizationResource = typeof(ElectricResource);
    }
}

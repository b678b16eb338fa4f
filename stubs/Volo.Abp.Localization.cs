// Stands in for Volo.Abp.Localization.
namespace Volo.Abp.Localization;

public class AbpLocalizationOptions
{
    public LocalizationResourceDictionary Resources { get; } = new();
}

public class LocalizationResourceDictionary : Dictionary<Type, LocalizationResource>
{
    /// <summary>
    /// Adds a missing resource; ABP's Get throws instead.
    /// </summary>
    public LocalizationResource Get<TResource>() => this.GetOrAdd(typeof(TResource), () => new LocalizationResource());
}

public class LocalizationResource
{
    public List<Type> BaseTypes { get; } = new();

    public LocalizationResource AddBaseTypes(params Type[] types)
    {
        BaseTypes.AddIfNotContains(types);
        return this;
    }
}

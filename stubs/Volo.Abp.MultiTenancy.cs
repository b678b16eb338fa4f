// Stands in for Volo.Abp.MultiTenancy.
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.MultiTenancy;

public interface ICurrentTenant
{
    Guid? Id { get; }

    /// <summary>
    /// ABP's Change also accepts an optional tenant name.
    /// </summary>
    IDisposable Change(Guid? id);
}

public class CurrentTenant : ICurrentTenant, ISingletonDependency
{
    private readonly AsyncLocal<Guid?> _id = new();

    public Guid? Id => _id.Value;

    public IDisposable Change(Guid? id)
    {
        var parentId = _id.Value;
        _id.Value = id;
        return new DisposeAction(() => _id.Value = parentId);
    }
}

// Stands in for Volo.Abp.UI's localization resource.
namespace Localization.Resources.AbpUi;

public class AbpUiResource;

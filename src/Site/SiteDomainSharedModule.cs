/*
 * An empty ABP module type that declares no services or dependencies.
 */
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.Site;

public class SiteDomainSharedModule : AbpModule
{
}

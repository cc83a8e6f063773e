/*
 * Declares the file system domain module, which ABP loads after the DDD domain base and the shared
 * file system and site modules.
 */
using Volo.Abp.Domain;
using Volo.Abp.Modularity;
using QuaviNia.XTime.FileSystem;
using QuaviNia.XTime.Site;

namespace QuaviNia.XTime.FileSystem;

[DependsOn(
    typeof(AbpDddDomainModule),
    typeof(FileSystemDomainSharedModule),
    typeof(SiteDomainSharedModule)
)]
public class FileSystemDomainModule : AbpModule
{
}

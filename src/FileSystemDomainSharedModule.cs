/*
 * An empty ABP module type that configures no services of its own.
 */
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.FileSystem;

public class FileSystemDomainSharedModule : AbpModule
{
}

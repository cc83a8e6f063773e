using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.FileSystem.EntityFrameworkCore;

/// <summary>
/// Stores the module's records in SQLite on the connection string named
/// FileSystemDbProperties.ConnectionStringName, and creates the schema at start.
/// </summary>
[DependsOn(typeof(FileSystemDomainModule))]
public class FileSystemEntityFrameworkCoreModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        var connectionString = context.Services.GetConfiguration()
            .GetConnectionString(FileSystemDbProperties.ConnectionStringName);
        context.Services.AddDbContext<FileSystemDbContext>(options => options.UseSqlite(connectionString));
    }

    public override void OnApplicationInitialization(ApplicationInitializationContext context)
    {
        context.ServiceProvider.GetRequiredService<FileSystemDbContext>().Database.EnsureCreated();
    }
}

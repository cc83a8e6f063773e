// A small ABP host: loads the module, seeds it, and runs each of the module's operations once.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.FileSystem.EntityFrameworkCore;
using QuaviNia.XTime.FileSystem.File;
using QuaviNia.XTime.FileSystem.File.Manager;
using QuaviNia.XTime.Module.Module;
using QuaviNia.XTime.Site.Site;
using Volo.Abp;
using Volo.Abp.Data;
using Volo.Abp.Features;

// Creates the application with the EF Core module as its startup module; configuration, including
// the connection string, is read relative to the executable's folder.
using var application = await AbpApplicationFactory.CreateAsync<FileSystemEntityFrameworkCoreModule>(options =>
    options.Configuration.BasePath = AppContext.BaseDirectory);
// Initialization creates the database schema, so it has to run before any repository call below.
await application.InitializeAsync();
var services = application.ServiceProvider;

// Runs every registered seed contributor, which adds the module record listed next.
await services.GetRequiredService<IDataSeeder>().SeedAsync(new DataSeedContext());
foreach (var module in await services.GetRequiredService<IModulesRepository>().GetListAsync(x => true))
{
    Console.WriteLine($"Module record: {module.Code} {module.Name} {module.Config}");
}
var features = services.GetRequiredService<FeatureDefinitionManager>();
var group = features.GetGroups().First(x => x.Features.Any(f => f.Name == "XTime.FileSystem"));
Console.WriteLine($"Feature in group {group.Name}: {features.GetOrNull("XTime.FileSystem")}");

// A file later takes its site and tenant from this channel.
var channel = await services.GetRequiredService<IChannelsRepository>()
    .InsertAsync(new Channels(Guid.NewGuid()) { SiteId = Guid.NewGuid(), TenantId = Guid.NewGuid() });
var categoriesRepository = services.GetRequiredService<ICategoriesRepository>();
var root = await categoriesRepository.InsertAsync(new Categories(Guid.NewGuid()));
var child = await categoriesRepository.InsertAsync(new Categories(Guid.NewGuid()) { ParentId = root.Id });
Console.WriteLine($"Channel {channel.Id} (site {channel.SiteId}, tenant {channel.TenantId}); categories root {root.Id}, child {child.Id}");

var filesManager = services.GetRequiredService<FilesManager>();
// The extension argument is empty, so the extension comes from the url with the query cut off,
// giving ".pdf"; the record is stored by the insert that follows.
var file = await filesManager.CreateAsync(channel.Id, "Annual report", "", "/thumbs/report.png", "/files/report.pdf?v=1");
await services.GetRequiredService<IFilesRepository>().InsertAsync(file);
Console.WriteLine($"Created: {file.Title} {file.Extension} site {file.SiteId} tenant {file.TenantId}");

var fileCategoriesManager = services.GetRequiredService<FileCategoriesManager>();
var fileCategoriesRepository = services.GetRequiredService<IFileCategoriesRepository>();
// Inserts the links the manager returned, then prints them beside every link now stored for the
// file.
async Task StoreAsync(string action, List<FileCategories> links)
{
    foreach (var link in links)
    {
        await fileCategoriesRepository.InsertAsync(link);
    }
    var linked = await fileCategoriesRepository.GetListAsync(x => x.FileId == file.Id);
    Console.WriteLine($"{action}: returned [{string.Join(", ", links.Select(x => x.CategoryId))}], linked [{string.Join(", ", linked.Select(x => x.CategoryId))}]");
}
await StoreAsync("Filed under root", await fileCategoriesManager.CreateAsync(file.Id, new List<Guid> { root.Id }));
// The tests expect the update to keep stored links, delete unrequested ones and return only new
// ones, so child is returned and root stays linked as child's parent.
await StoreAsync("Re-filed under child", await fileCategoriesManager.UpdateAsync(file.Id, new List<Guid> { child.Id }));

// The update writes onto the same file object, so the print below reads the new values from it.
await filesManager.UpdateAsync(file, "Annual report 2026", "", "/thumbs/report-2026.png", "/files/report-2026.docx");
Console.WriteLine($"Edited: {file.Title} {file.Extension} {file.Url} {file.Thumb}");

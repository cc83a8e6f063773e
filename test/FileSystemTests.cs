/*
 * Runs the module against a new SQLite file for each test: the constructor builds and initializes
 * the ABP application, which creates the schema, and Dispose shuts it down and deletes the file.
 * Helpers insert channels and categories directly through their repositories. Each test then
 * drives the files manager, the file-categories manager, the seeder or the feature definitions and
 * checks the results. Where links must already exist, the tests insert what the manager returned
 * themselves before making the next call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.FileSystem.EntityFrameworkCore;
using QuaviNia.XTime.FileSystem.File;
using QuaviNia.XTime.FileSystem.File.Manager;
using QuaviNia.XTime.Module.Module;
using QuaviNia.XTime.Site.Site;
using Volo.Abp;
using Volo.Abp.Data;
using Volo.Abp.Features;
using Volo.Abp.Validation.StringValues;
using Xunit;

namespace QuaviNia.XTime.FileSystem.Tests;

/// <summary>
/// Each test loads the module as the example host does, on a SQLite file of its own.
/// </summary>
public class FileSystemTests : IDisposable
{
    /// <summary>
    /// A fresh name in the temp folder keeps tests from sharing rows.
    /// </summary>
    private readonly string _database = Path.Combine(Path.GetTempPath(), $"{Guid.NewGuid()}.db");
    private readonly IAbpApplicationWithInternalServiceProvider _application;

    public FileSystemTests()
    {
        // Supplies this test's database file as the connection string named FileSystem and turns
        // telemetry off.
        var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["ConnectionStrings:FileSystem"] = $"Data Source={_database}",
            ["Abp:Telemetry:IsEnabled"] = "false"
        }).Build();
        // ReplaceConfiguration puts this in-memory configuration in place of the default one, so
        // no configuration file is needed.
        _application = AbpApplicationFactory.Create<FileSystemEntityFrameworkCoreModule>(
            options => options.Services.ReplaceConfiguration(configuration));
        _application.Initialize();
    }

    public void Dispose()
    {
        _application.Dispose();
        // Pooled SQLite connections keep the file open; clearing them first lets the delete
        // succeed.
        SqliteConnection.ClearAllPools();
        System.IO.File.Delete(_database);
    }

    private T Get<T>() where T : notnull => _application.ServiceProvider.GetRequiredService<T>();

    /// <summary>
    /// Random site and tenant ids let the copy checks tell the values apart.
    /// </summary>
    private Task<Channels> ChannelAsync() => Get<IChannelsRepository>()
        .InsertAsync(new Channels(Guid.NewGuid()) { SiteId = Guid.NewGuid(), TenantId = Guid.NewGuid() });

    /// <summary>
    /// No parent makes a root category; passing an id builds a chain.
    /// </summary>
    private Task<Categories> CategoryAsync(Guid? parentId = null) => Get<ICategoriesRepository>()
        .InsertAsync(new Categories(Guid.NewGuid()) { ParentId = parentId });

    /// <summary>
    /// Keeps the order of the links, so the array asserts check order as well as content.
    /// </summary>
    private static List<Guid> Ids(IEnumerable<FileCategories> links) => links.Select(x => x.CategoryId).ToList();

    [Fact]
    public async Task CreateAsync_copies_site_and_tenant_from_the_channel_and_takes_the_extension_from_the_url()
    {
        var channel = await ChannelAsync();

        // The extension argument is empty, so the url "/files/report.pdf?v=2" gives ".pdf" once
        // the query is dropped.
        var file = await Get<FilesManager>().CreateAsync(channel.Id, "Report", "", "t.png", "/files/report.pdf?v=2");

        Assert.Equal((channel.Id, channel.SiteId, channel.TenantId), (file.ChannelId, file.SiteId, file.TenantId));
        Assert.Equal(".pdf", file.Extension);
    }

    [Fact]
    public async Task CreateAsync_rejects_an_empty_or_unknown_channel_and_a_blank_title()
    {
        var manager = Get<FilesManager>();
        // Both the empty id and an id that was never inserted are expected to fail with the same
        // business error code.
        foreach (var channelId in new[] { Guid.Empty, Guid.NewGuid() })
        {
            var error = await Assert.ThrowsAsync<BusinessException>(() => manager.CreateAsync(channelId, "Report", "", "", "/a.pdf"));
            Assert.Equal("{0}不存在。", error.Code);
        }
        var channel = await ChannelAsync();
        // A title made only of whitespace counts as blank.
        await Assert.ThrowsAsync<ArgumentException>(() => manager.CreateAsync(channel.Id, " ", "", "", "/a.pdf"));
    }

    [Fact]
    public async Task UpdateAsync_prefers_an_explicit_extension_and_a_blank_title_leaves_url_and_thumb()
    {
        var manager = Get<FilesManager>();
        var file = await manager.CreateAsync((await ChannelAsync()).Id, "Report", "", "t.png", "/a.pdf");

        // The explicit ".txt" wins over the ".pdf" in the new url.
        await manager.UpdateAsync(file, "Notes", ".txt", "n.png", "/b.pdf");
        Assert.Equal(("Notes", ".txt", "n.png", "/b.pdf"), (file.Title, file.Extension, file.Thumb, file.Url));

        await Assert.ThrowsAsync<ArgumentException>(() => manager.UpdateAsync(file, "", "", "x.png", "/c.doc"));
        // The failed update changed nothing, so the title check runs before any field is written.
        Assert.Equal(("Notes", "n.png", "/b.pdf"), (file.Title, file.Thumb, file.Url));
    }

    [Fact]
    public async Task FileCategories_CreateAsync_links_each_category_and_ancestor_once()
    {
        var root = await CategoryAsync();
        var child = await CategoryAsync(root.Id);
        var grandchild = await CategoryAsync(child.Id);
        var manager = Get<FileCategoriesManager>();
        var fileId = Guid.NewGuid();

        // Walking from grandchild gives grandchild, child and root. Child is then already taken,
        // so it adds nothing, and each category appears once in that order.
        var links = await manager.CreateAsync(fileId, new List<Guid> { grandchild.Id, child.Id });

        Assert.Equal(new[] { grandchild.Id, child.Id, root.Id }, Ids(links));
        Assert.All(links, x => Assert.Equal(fileId, x.FileId));
        // An empty list of category ids gives no links.
        Assert.Empty(await manager.CreateAsync(fileId, new List<Guid>()));
    }

    [Fact]
    public async Task FileCategories_UpdateAsync_keeps_deletes_and_returns_new_links()
    {
        var (a, b, c) = (await CategoryAsync(), await CategoryAsync(), await CategoryAsync());
        var manager = Get<FileCategoriesManager>();
        var repository = Get<IFileCategoriesRepository>();
        var fileId = Guid.NewGuid();
        foreach (var link in await manager.CreateAsync(fileId, new List<Guid> { a.Id, b.Id }))
        {
            await repository.InsertAsync(link);
        }

        // Stored links are a and b, and the request is b and c, so a is deleted, b is kept and
        // only c is returned as new.
        var added = await manager.UpdateAsync(fileId, new List<Guid> { b.Id, c.Id });

        Assert.Equal(new[] { c.Id }, Ids(added));
        // The c link is missing because the test did not insert the returned link.
        Assert.Equal(new[] { b.Id }, Ids(await repository.GetListAsync(x => x.FileId == fileId)));
        // A file with no links gets every requested category back as new.
        Assert.Equal(new[] { b.Id, c.Id }, Ids(await manager.UpdateAsync(Guid.NewGuid(), new List<Guid> { b.Id, c.Id })));
    }

    [Fact]
    public async Task FileCategories_UpdateAsync_keeps_the_linked_ancestors_of_requested_categories()
    {
        var root = await CategoryAsync();
        var (child, sibling) = (await CategoryAsync(root.Id), await CategoryAsync(root.Id));
        var manager = Get<FileCategoriesManager>();
        var repository = Get<IFileCategoriesRepository>();
        var fileId = Guid.NewGuid();
        foreach (var link in await manager.CreateAsync(fileId, new List<Guid> { child.Id }))
        {
            await repository.InsertAsync(link);
        }

        // Child's walk gives child and root, which are both already linked, so nothing is new and
        // root is kept.
        Assert.Empty(await manager.UpdateAsync(fileId, new List<Guid> { child.Id }));
        Assert.Contains(root.Id, Ids(await repository.GetListAsync(x => x.FileId == fileId)));
        // Sibling's walk also reaches root, which is already linked, so only sibling is new.
        Assert.Equal(new[] { sibling.Id }, Ids(await manager.UpdateAsync(fileId, new List<Guid> { child.Id, sibling.Id })));
    }

    [Fact]
    public async Task Seeding_twice_registers_the_module_once()
    {
        await Get<IDataSeeder>().SeedAsync(new DataSeedContext());
        await Get<IDataSeeder>().SeedAsync(new DataSeedContext());

        // Single fails if seeding added a second record; the config is an empty ModuleConfig as
        // JSON.
        var module = Assert.Single(await Get<IModulesRepository>().GetListAsync(x => x.Code == "XTime.FileSystem"));
        Assert.Equal("{\"ClientNavigations\":[]}", module.Config);
    }

    [Fact]
    public void Feature_is_a_visible_toggle_on_by_default_in_the_Module_group_which_is_reused()
    {
        // Exactly one group and one feature are defined across all providers.
        var group = Assert.Single(Get<FeatureDefinitionManager>().GetGroups());
        var feature = Assert.Single(group.Features);
        Assert.Equal(("Module", "XTime.FileSystem", "true", true), (group.Name, feature.Name, feature.DefaultValue, feature.IsVisibleToClients));
        Assert.IsType<ToggleStringValueType>(feature.ValueType);

        var context = new FeatureDefinitionContext();
        var existing = context.AddGroup("Module");
        // The provider must reuse a Module group that already exists, since AddGroup throws on a
        // duplicate name.
        Get<IEnumerable<IFeatureDefinitionProvider>>().Single().Define(context);
        Assert.Same(existing, Assert.Single(context.Groups));
        Assert.Equal("XTime.FileSystem", Assert.Single(existing.Features).Name);
    }

    [Fact]
    public async Task Records_land_in_tables_named_with_the_prefix()
    {
        var file = await Get<FilesManager>().CreateAsync((await ChannelAsync()).Id, "Report", "", "", "/a.pdf");
        await Get<IFilesRepository>().InsertAsync(file);

        // The raw SQL checks the table name directly; EF Core maps a scalar SqlQueryRaw result
        // from a column named Value, which is why the query uses that alias.
        var count = Get<FileSystemDbContext>().Database
            .SqlQueryRaw<int>($"SELECT COUNT(*) AS Value FROM {FileSystemDbProperties.DbTablePrefix}Files").Single();
        Assert.Equal(1, count);
    }
}

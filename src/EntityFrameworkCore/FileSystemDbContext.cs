/*
 * Maps the module's five entity sets to SQLite: each entity type's table gets
 * FileSystemDbProperties.DbTablePrefix plus its class name and the module's schema, and
 * file-category links are keyed by the pair of file and category.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.FileSystem.File;
using QuaviNia.XTime.Module.Module;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.FileSystem.EntityFrameworkCore;

/// <summary>
/// The records of this module and the site and module records that it reads and writes.
/// </summary>
public class FileSystemDbContext : DbContext
{
    public DbSet<Files> Files => Set<Files>();

    public DbSet<FileCategories> FileCategories => Set<FileCategories>();

    public DbSet<Channels> Channels => Set<Channels>();

    public DbSet<Categories> Categories => Set<Categories>();

    public DbSet<Modules> Modules => Set<Modules>();

    public FileSystemDbContext(DbContextOptions<FileSystemDbContext> options)
        : base(options)
    {
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        base.OnModelCreating(modelBuilder);
        // The composite key lets a file be linked to a given category only once; inserting the
        // same pair again fails on save.
        modelBuilder.Entity<FileCategories>().HasKey(x => new { x.FileId, x.CategoryId });
        foreach (var entityType in modelBuilder.Model.GetEntityTypes())
        {
            // For example, Files maps to the prefix plus "Files", which is the table the tests
            // query.
            entityType.SetTableName(FileSystemDbProperties.DbTablePrefix + entityType.ClrType.Name);
            entityType.SetSchema(FileSystemDbProperties.DbSchema);
        }
    }
}

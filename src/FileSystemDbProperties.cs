/*
 * Holds the connection string name, table prefix and optional schema for this module's database
 * mapping.
 */
using Volo.Abp.Data;

namespace QuaviNia.XTime.FileSystem;

public static class FileSystemDbProperties
{
    public const string ConnectionStringName = "FileSystem";

    public static string DbTablePrefix { get; set; } = "FileSystem";

    public static string? DbSchema { get; set; } = null;
}

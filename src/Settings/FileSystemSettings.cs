/*
 * Constant group name and module code; ModuleName equals the feature name and the seeded module
 * code.
 */
using Volo.Abp.Settings;

namespace QuaviNia.XTime.FileSystem.Settings;

public static class FileSystemSettings
{
    public const string GroupName = "FileSystem";

    public const string ModuleName = "XTime.FileSystem";

}

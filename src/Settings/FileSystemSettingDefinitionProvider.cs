/*
 * Registers no settings: Define is empty, so the module declares none of its own.
 */
using Volo.Abp.Settings;

namespace QuaviNia.XTime.FileSystem.Settings;

public class FileSystemSettingDefinitionProvider : SettingDefinitionProvider
{
    public override void Define(ISettingDefinitionContext context)
    {
    }
}

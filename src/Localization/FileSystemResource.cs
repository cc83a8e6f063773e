namespace QuaviNia.XTime.FileSystem.Localization;

/// <summary>
/// The localization resource that names this module's texts.
/// </summary>
public class FileSystemResource
{
}

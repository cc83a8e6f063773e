/*
 * Module type values; Business is the only member and has value 0.
 */
namespace QuaviNia.XTime.Module.Enum.Module.Modules;

public enum ModuleType
{
    Business
}

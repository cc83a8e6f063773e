/*
 * An empty navigation entry type, which serializes to an empty JSON object.
 */
namespace QuaviNia.XTime.Module.Dtos;

public class ModuleConfigNavigation
{
}

using System.Collections.Generic;

namespace QuaviNia.XTime.Module.Dtos;

/// <summary>
/// A module's config, stored as JSON in the module record.
/// </summary>
public class ModuleConfig
{
    public List<ModuleConfigNavigation> ClientNavigations { get; set; } = new();
}

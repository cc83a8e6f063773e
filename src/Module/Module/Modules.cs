/*
 * Holds one module record. Its text fields start as empty strings, Status and Type start as their
 * enums' only member, Order starts at 0, and the id comes from the constructor.
 */
using System;
using Volo.Abp.Domain.Entities;
using QuaviNia.XTime.Module.Enum.Module.Modules;

namespace QuaviNia.XTime.Module.Module;

/// <summary>
/// A registered module, found by its code.
/// </summary>
public class Modules : Entity<Guid>
{
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// Seeding stores "XTime.FileSystem" here, and the tests find the record by this value.
    /// </summary>
    public string Code { get; set; } = string.Empty;

    public string Title { get; set; } = string.Empty;

    public string Description { get; set; } = string.Empty;

    public string Email { get; set; } = string.Empty;

    public string Author { get; set; } = string.Empty;

    public string Phone { get; set; } = string.Empty;

    public string Icon { get; set; } = string.Empty;

    /// <summary>
    /// The module's config as JSON text.
    /// </summary>
    public string Config { get; set; } = string.Empty;

    public string Remark { get; set; } = string.Empty;

    public ModuleStatus Status { get; set; }

    public ModuleType Type { get; set; }

    public int Order { get; set; }

    public Modules(Guid id)
        : base(id)
    {
    }
}

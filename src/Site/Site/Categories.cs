using System;
using Volo.Abp.Domain.Entities;

namespace QuaviNia.XTime.Site.Site;

/// <summary>
/// A category of a site; a root category has no parent.
/// </summary>
public class Categories : Entity<Guid>
{
    public Guid? ParentId { get; set; }

    public Categories(Guid id)
        : base(id)
    {
    }
}

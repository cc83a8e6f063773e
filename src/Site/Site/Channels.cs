using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.Site.Site;

/// <summary>
/// A site channel; file records take their site and tenant from it.
/// </summary>
public class Channels : Entity<Guid>, IMultiTenant
{
    public Guid SiteId { get; set; }

    public Guid? TenantId { get; set; }

    public Channels(Guid id)
        : base(id)
    {
    }
}

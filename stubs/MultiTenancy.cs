// Stand-in for Volo.Abp.MultiTenancy (not served here): the marker of tenant-owned entities.
using System;

namespace Volo.Abp.MultiTenancy
{
    public interface IMultiTenant
    {
        Guid? TenantId { get; }
    }
}

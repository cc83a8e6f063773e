/*
 * Repository contract for module records, with only the generic IRepository members.
 */
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Module.Module;

public interface IModulesRepository : IRepository<Modules>
{
}

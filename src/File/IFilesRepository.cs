/*
 * Repository contract for file records, with only the generic IRepository members.
 */
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.FileSystem.File;

public interface IFilesRepository : IRepository<Files>
{
}

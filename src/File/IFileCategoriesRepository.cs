/*
 * Repository contract for file-category links; it adds nothing to the generic IRepository.
 */
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.FileSystem.File;

public interface IFileCategoriesRepository : IRepository<FileCategories>
{
}

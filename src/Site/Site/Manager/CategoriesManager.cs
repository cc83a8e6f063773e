using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Domain.Services;

namespace QuaviNia.XTime.Site.Site.Manager;

public class CategoriesManager : DomainService
{
    private readonly ICategoriesRepository _categoriesRepository;

    public CategoriesManager(ICategoriesRepository categoriesRepository)
    {
        _categoriesRepository = categoriesRepository;
    }

    /// <summary>
    /// The given categories and every ancestor of each, each category once; unknown ids are skipped.
    /// </summary>
    public async Task<List<Categories>> GetCategoryParents(List<Guid> categoryIds)
    {
        var categories = new List<Categories>();
        foreach (var categoryId in categoryIds)
        {
            Guid? id = categoryId;
            // A category already taken brings its ancestors with it, so the walk stops there.
            while (id != null && categories.All(x => x.Id != id))
            {
                var category = await _categoriesRepository.FirstOrDefaultAsync(x => x.Id == id).ConfigureAwait(false);
                if (category == null)
                {
                    break;
                }
                categories.Add(category);
                id = category.ParentId;
            }
        }
        return categories;
    }
}

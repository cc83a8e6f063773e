/*
 * Turns a file's chosen categories into FileCategories link entities. CreateAsync expands the
 * chosen ids through CategoriesManager.GetCategoryParents and builds one link per returned
 * category. UpdateAsync compares that expansion with the links already stored, deletes the stale
 * ones and returns only the links still to add. Neither method inserts the returned entities, so
 * the caller must save them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Domain.Services;
using Volo.Abp.Uow;
using QuaviNia.XTime.Site.Site.Manager;

namespace QuaviNia.XTime.FileSystem.File.Manager
{
    /// <summary>
    /// 文件目录
    /// </summary>
    public class FileCategoriesManager : DomainService
    {
        private readonly IFilesRepository _fileRepository;
        private readonly CategoriesManager _categoriesManager;
        private readonly IFileCategoriesRepository _fileCategoriesRepository;
        private readonly IUnitOfWorkManager _unitOfWorkManager;

        public FileCategoriesManager(
            IFilesRepository fileRepository,
            IFileCategoriesRepository fileCategoriesRepository,
            CategoriesManager categoriesManager,
            IUnitOfWorkManager unitOfWorkManager)
        {
            _fileRepository = fileRepository;
            _fileCategoriesRepository = fileCategoriesRepository;
            _categoriesManager = categoriesManager;
            _unitOfWorkManager = unitOfWorkManager;
        }

        public async Task<List<FileCategories>> CreateAsync(Guid fileId, List<Guid> categoryIdList)
        {
            var fileCategories = new List<FileCategories>();
            // Empty input returns an empty list without calling GetCategoryParents; a null list
            // makes Any throw.
            if (!categoryIdList.Any())
            {
                return fileCategories;
            }
            // Links are built from what GetCategoryParents returns, not from the raw ids, so which
            // categories get linked depends on that method's result.
            var categories = await _categoriesManager.GetCategoryParents(categoryIdList).ConfigureAwait(false);
            foreach (var category in categories)
            {
                fileCategories.Add(new FileCategories(fileId, category.Id));
            }
            return fileCategories;
        }

        /// <summary>
        /// The delete and the reads around it run in one unit of work, so they commit or roll back
        /// together.
        /// </summary>
        [UnitOfWork]
        public async Task<List<FileCategories>> UpdateAsync(Guid fileId, List<Guid> categoryIdList)
        {
            var fileCategories = new List<FileCategories>();
            // Loads every link this file already has, to compare against the request.
            var existCategories = await _fileCategoriesRepository.GetListAsync(x => x.FileId == fileId)
                .ConfigureAwait(false);
            var existCategoryIds = new List<Guid>();
            if (existCategories.Any())
            {
                existCategoryIds = existCategories.Select(x => x.CategoryId).ToList();
                // Example: existing {A,B}, requested {B,C}: B is kept, A is deleted, C is added.
                // The requested ids count with their ancestors, so linked parents are kept too.
                var requestCategoryIds = categoryIdList.Union((await _categoriesManager.GetCategoryParents(categoryIdList)
                    .ConfigureAwait(false)).Select(x => x.Id)).ToList();
                // Kept ids are those present both in the expanded request and in storage.
                var retainCategoryIds = requestCategoryIds.Where(x => existCategoryIds.Contains(x)).ToList();
                var deleteCategoryIds = existCategoryIds.Where(x => !retainCategoryIds.Contains(x));
                // Only raw requested ids feed CreateAsync, which expands them to parents again.
                var addCategoryIds = categoryIdList.Where(x => !retainCategoryIds.Contains(x)).ToList();
                await _fileCategoriesRepository.DeleteAsync(x => x.FileId == fileId && deleteCategoryIds.Contains(x.CategoryId))
                    .ConfigureAwait(false);
                fileCategories = (await CreateAsync(fileId, addCategoryIds).ConfigureAwait(false))
                    .Where(x => !retainCategoryIds.Contains(x.CategoryId)).ToList();
            }
            else
            {
                // With nothing stored yet, the whole request is simply created.
                fileCategories = await CreateAsync(fileId, categoryIdList).ConfigureAwait(false);
            }
            return fileCategories;
        }
    }
}

/*
 * Links one file to one category as a tenant-scoped entity whose identity is the pair of file id
 * and category id rather than a single key. Outside code can build instances only through the
 * internal constructor, which FileCategoriesManager uses for each category it resolves.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.FileSystem.File
{
    /// <summary>
    /// 文件目录
    /// </summary>

    public class FileCategories : Entity, IMultiTenant
    {
        public Guid? TenantId { get; set; }

        /// <summary>
        /// 文件id
        /// </summary>
        public Guid FileId { get; set; }

        /// <summary>
        /// 栏目id
        /// </summary>
        public Guid CategoryId { get; set; }

        public bool IsDeleted { get; set; }

        public override object[] GetKeys()
        {
            // The composite key means equality and lookups go by the file and category pair, with
            // no separate id stored.
            return new object[] { FileId, CategoryId };
        }

        protected FileCategories()
        {

        }

        internal FileCategories(
            Guid fileId,
            Guid categoryId)
        {
            FileId = fileId;
            CategoryId = categoryId;
        }
    }
}

/*
 * Holds one stored file's metadata: channel, site and tenant, title, extension, thumbnail, link,
 * usage count and creation time, with soft-delete support. Title, thumbnail, link and usage count
 * have private setters, so callers change them through the Set methods, each of which returns the
 * same instance for chaining. The internal constructor runs those same setters, so the title check
 * and the extension fallback apply at creation as well as on update. SiteId and TenantId are not
 * set here; FilesManager fills them from the channel.
 */
using System;
using System.ComponentModel.DataAnnotations;
using QuaviNia.XTime.Helper;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace QuaviNia.XTime.FileSystem.File
{
    public class Files : Entity<Guid>, IMultiTenant, ISoftDelete
    {
        public Guid? TenantId { get; set; }

        /// <summary>
        /// 站点id
        /// </summary>
        public Guid SiteId { get; internal set; }

        /// <summary>
        /// 所属栏目id
        /// </summary>
        public Guid ChannelId { get; internal set; }

        /// <summary>
        /// 文件标题
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Title { get; private set; }

        /// <summary>
        /// 文件类型
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Extension { get; set; }

        /// <summary>
        /// 缩略图。
        /// </summary>
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Thumb { get; private set; } = string.Empty;

        /// <summary>
        /// 链接
        /// </summary>
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Url { get; private set; } = string.Empty;

        /// <summary>
        /// 使用数量
        /// </summary>
        public int UsedCount { get; private set; } = 0;

        /// <summary>
        /// 文件创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        public bool IsDeleted { get; set; }

        /// <summary>
        /// Runs none of the Set methods, so an instance made this way skips the title check.
        /// </summary>
        protected Files()
        {

        }

        internal Files(
            Guid id,
            Guid channelId,
            string title,
            string extension,
            string thumb,
            string url,
            int usedCount,
            DateTime createTime)
            : base(id)
        {
            ChannelId = channelId;
            SetTitle(title);
            SetThumb(thumb);
            // Called with the raw extension argument, so an empty one at creation makes SetUrl
            // derive the extension from the url.
            SetUrl(url, extension);
            SetUsedCount(usedCount);
            SetCreateTime(createTime);
        }

        #region Status update methods

        public Files SetTitle([MaxLength(200)] string title)
        {
            // Throws when title is null, empty or whitespace, so neither construction nor an
            // update can leave a file without a title.
            Check.NotNullOrWhiteSpace(title, nameof(title));
            Title = title;
            return this;
        }

        public Files SetThumb([MaxLength(500)] string thumb)
        {
            // Stored as given with no null check, replacing the empty-string default.
            Thumb = thumb;
            return this;
        }

        public Files SetUrl([MaxLength(500)] string url, string extension)
        {
            Url = url;
            // A non-empty extension always wins: extension "pdf" with a url ending in ".png" keeps
            // "pdf"; only null or empty falls back to FileHelper.GetExtension on the url.
            if (!string.IsNullOrEmpty(extension))
            {
                Extension = extension;
            }
            else
            {
                Extension = FileHelper.GetExtension(url);
            }
           
            return this;
        }

        public Files SetUsedCount(int usedCount)
        {
            // No range check, so any int, negative included, is stored unchanged.
            UsedCount = usedCount;
            return this;
        }

        public Files SetCreateTime(DateTime createTime)
        {
            CreateTime = createTime;
            return this;
        }
        #endregion
    }
}

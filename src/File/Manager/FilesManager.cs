/*
 * Creates and edits Files entities without saving them. CreateAsync builds a file with zero usage
 * and the local current time, then SetChannelIdAsync looks up the channel and copies its id, site
 * id and tenant id onto the file, throwing if the channel cannot be found. UpdateAsync reapplies
 * title, link and thumbnail through the entity's setters and leaves channel, site and tenant
 * unchanged.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using QuaviNia.XTime.Helper;
using Volo.Abp;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Services;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.FileSystem.File.Manager
{
    public class FilesManager : DomainService
    {
        private readonly IFilesRepository _filesRepository;

        private readonly IChannelsRepository _channelsRepository;

        public FilesManager(
             IFilesRepository filesRepository,
             IChannelsRepository channelsRepository)
        {
            _filesRepository = filesRepository;
            _channelsRepository = channelsRepository;
        }

        public async Task<Files> CreateAsync(
            Guid channelId,
            string title,
            string extension,
            string thumb,
            string url)
        {
            // The channel passed here is Guid.Empty; the real channel, site and tenant are set by
            // the next call.
            var model = new Files(GuidGenerator.Create(), Guid.Empty, title, extension, thumb, url, 0, DateTime.Now);
            await SetChannelIdAsync(model, channelId).ConfigureAwait(false);
            return model;
        }

        public async Task<Files> UpdateAsync(
            [Required(ErrorMessage = "{0}不能为空。")] Files files,
            string title, string extension,
            string thumb,
            string url)
        {
            Check.NotNull(files, nameof(files));
            files.SetTitle(title);
            // An empty extension here makes SetUrl recompute it from the new url.
            files.SetUrl(url, extension);
            files.SetThumb(thumb);
            return files;
        }

        private async Task SetChannelIdAsync(
            [Required(ErrorMessage = "{0}不能为空。")] Files files,
            [Required(ErrorMessage = "{0}不能为空。")] Guid channelId)
        {
            // An empty id is rejected before querying, with the same error as a channel that does
            // not exist.
            if (channelId == Guid.Empty)
            {
                throw new BusinessException("{0}不存在。", nameof(channelId));
            }
            var channel = await _channelsRepository.FirstOrDefaultAsync(x => x.Id == channelId)
                .ConfigureAwait(false);
            if (channel == null)
            {
                throw new BusinessException("{0}不存在。", nameof(channelId));
            }
            files.ChannelId = channel.Id;
            files.SiteId = channel.SiteId;

            // The file takes the channel's tenant, so it always belongs to the same tenant as its
            // channel.
            files.TenantId = channel.TenantId;
        }
    }
}

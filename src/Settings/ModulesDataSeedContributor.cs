/*
 * Seeds the module record for the file system module when none exists yet. It checks, with tenant
 * filtering turned off, for any module whose code is XTime.FileSystem, and returns at once if one
 * is stored. Otherwise it asks ModulesManager.CreateAsync for an enabled business module whose
 * JSON config carries an empty client navigation list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Data;
using Volo.Abp.DependencyInjection;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Helper;
using QuaviNia.XTime.Module.Dtos;
using QuaviNia.XTime.Module.Module;
using QuaviNia.XTime.Module.Module.Manager;
using ModuleStatus = QuaviNia.XTime.Module.Enum.Module.Modules.ModuleStatus;
using ModuleType = QuaviNia.XTime.Module.Enum.Module.Modules.ModuleType;

namespace QuaviNia.XTime.FileSystem.Settings;

/// <summary>
/// 应用管理
/// </summary>
public class ModulesDataSeedContributor : IDataSeedContributor, ITransientDependency
{
    private readonly ModulesManager _modulesManager;
    private readonly DataFilter _dataFilter;
    private readonly IModulesRepository _modulesRepository;

    public ModulesDataSeedContributor(
        ModulesManager modulesManager,
        DataFilter dataFilter,
        IModulesRepository modulesRepository)
    {
        _modulesManager = modulesManager;
        _dataFilter = dataFilter;
        _modulesRepository = modulesRepository;
    }

    public async Task SeedAsync(DataSeedContext context)
    {
        // With the tenant filter disabled, records of every tenant and the host are searched; the
        // filter comes back when the method returns.
        using var tenantFilter = _dataFilter.Disable<IMultiTenant>();

        var module = await _modulesRepository.GetListAsync(x => x.Code == "XTime.FileSystem")
                .ConfigureAwait(false);
        // Stopping here keeps repeated seeding from creating the record twice.
        if (module.Any())
        {
            return;
        }

        ModuleConfig moduleConfig = new ModuleConfig();
        // Set explicitly to an empty list, so the JSON contains an empty array instead of null.
        moduleConfig.ClientNavigations = new List<ModuleConfigNavigation>();
        await _modulesManager.CreateAsync(
             "文件管理模块",
             "XTime.FileSystem",
             "文件管理模块",
             "文件管理模块",
             "admin@admin.example",
             "admin", "00000000000",
             string.Empty,
             JsonHelper.SerializeObject(moduleConfig),
             string.Empty, ModuleStatus.Enabled,
             ModuleType.Business,
             10000)
            .ConfigureAwait(false);
    }
}

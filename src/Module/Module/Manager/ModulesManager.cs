/*
 * Builds a module record from thirteen values supplied by the caller, with an id from the domain
 * service's GuidGenerator. It then inserts the record through IModulesRepository and returns the
 * stored entity.
 */
using System.Threading.Tasks;
using Volo.Abp.Domain.Services;
using QuaviNia.XTime.Module.Enum.Module.Modules;

namespace QuaviNia.XTime.Module.Module.Manager;

public class ModulesManager : DomainService
{
    private readonly IModulesRepository _modulesRepository;

    public ModulesManager(IModulesRepository modulesRepository)
    {
        _modulesRepository = modulesRepository;
    }

    /// <summary>
    /// Builds a module record from the given values and stores it.
    /// </summary>
    public async Task<Modules> CreateAsync(
        string name,
        string code,
        string title,
        string description,
        string email,
        string author,
        string phone,
        string icon,
        string config,
        string remark,
        ModuleStatus status,
        ModuleType type,
        int order)
    {
        // Nothing is checked or defaulted here: a null argument replaces the property's
        // empty-string default, and no existing record with the same code is looked up.
        var module = new Modules(GuidGenerator.Create())
        {
            Name = name,
            Code = code,
            Title = title,
            Description = description,
            Email = email,
            Author = author,
            Phone = phone,
            Icon = icon,
            Config = config,
            Remark = remark,
            Status = status,
            Type = type,
            Order = order
        };
        // The insert saves right away through the EF Core repository.
        return await _modulesRepository.InsertAsync(module).ConfigureAwait(false);
    }
}

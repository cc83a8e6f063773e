// Stand-in for Volo.Abp.Uow (not served here). There is no unit of work in this stack: the
// repositories save each change at once, so the manager and the attribute carry no behaviour.
using System;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Uow
{
    public interface IUnitOfWorkManager
    {
    }

    public class UnitOfWorkManager : IUnitOfWorkManager, ISingletonDependency
    {
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Interface)]
    public class UnitOfWorkAttribute : Attribute
    {
    }
}

// Stand-in for Volo.Abp.Data (not served here): seed contributors, the seeder that runs every
// registered contributor, and the data filter.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Data
{
    public class DataSeedContext
    {
    }

    public interface IDataSeedContributor
    {
        Task SeedAsync(DataSeedContext context);
    }

    public interface IDataSeeder
    {
        Task SeedAsync(DataSeedContext context);
    }

    public class DataSeeder : IDataSeeder, ITransientDependency
    {
        private readonly IEnumerable<IDataSeedContributor> _contributors;

        public DataSeeder(IEnumerable<IDataSeedContributor> contributors)
        {
            _contributors = contributors;
        }

        public async Task SeedAsync(DataSeedContext context)
        {
            foreach (var contributor in _contributors)
            {
                await contributor.SeedAsync(context);
            }
        }
    }

    /// <summary>
    /// No query in this stack filters by tenant or soft delete, so there is no filter to switch off:
    /// Disable returns an empty handle.
    /// </summary>
    public class DataFilter : ISingletonDependency
    {
        public IDisposable Disable<TFilter>() where TFilter : class
        {
            return NullDisposable.Instance;
        }
    }
}

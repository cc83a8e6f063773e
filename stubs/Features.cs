// Stand-in for Volo.Abp.Features (not served here): feature definition providers, their context,
// groups and features, and the manager that runs every registered provider once.
using System;
using System.Collections.Generic;
using System.Linq;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Localization;
using Volo.Abp.Validation.StringValues;

namespace Volo.Abp.Features
{
    public interface IFeatureDefinitionProvider
    {
        void Define(IFeatureDefinitionContext context);
    }

    /// <summary>
    /// Exposed as IFeatureDefinitionProvider whatever the provider's name or visibility.
    /// </summary>
    [ExposeServices(typeof(IFeatureDefinitionProvider))]
    public abstract class FeatureDefinitionProvider : IFeatureDefinitionProvider, ITransientDependency
    {
        public abstract void Define(IFeatureDefinitionContext context);
    }

    public interface IFeatureDefinitionContext
    {
        FeatureGroupDefinition? GetGroupOrNull(string name);

        FeatureGroupDefinition AddGroup(string name, LocalizableString? displayName = null);
    }

    public class FeatureDefinitionContext : IFeatureDefinitionContext
    {
        public List<FeatureGroupDefinition> Groups { get; } = new();

        public FeatureGroupDefinition? GetGroupOrNull(string name)
        {
            return Groups.FirstOrDefault(x => x.Name == name);
        }

        public FeatureGroupDefinition AddGroup(string name, LocalizableString? displayName = null)
        {
            if (GetGroupOrNull(name) != null)
            {
                throw new AbpException($"There is already an existing feature group with name: {name}");
            }
            var group = new FeatureGroupDefinition(name, displayName);
            Groups.Add(group);
            return group;
        }
    }

    public class FeatureGroupDefinition
    {
        public string Name { get; }

        public LocalizableString? DisplayName { get; }

        public List<FeatureDefinition> Features { get; } = new();

        public FeatureGroupDefinition(string name, LocalizableString? displayName)
        {
            Name = name;
            DisplayName = displayName;
        }

        public FeatureDefinition AddFeature(
            string name,
            string? defaultValue = null,
            LocalizableString? displayName = null,
            IStringValueType? valueType = null,
            bool isVisibleToClients = true)
        {
            var feature = new FeatureDefinition(name, defaultValue, displayName, valueType ?? new ToggleStringValueType(), isVisibleToClients);
            Features.Add(feature);
            return feature;
        }
    }

    /// <summary>
    /// Unlike ABP's FeatureDefinition, this record has no child features, so GetOrNull below finds
    /// only features added directly to a group; ABP's manager also searches children.
    /// </summary>
    public record FeatureDefinition(
        string Name,
        string? DefaultValue,
        LocalizableString? DisplayName,
        IStringValueType ValueType,
        bool IsVisibleToClients);

    public class FeatureDefinitionManager : ISingletonDependency
    {
        private readonly Lazy<FeatureDefinitionContext> _context;

        public FeatureDefinitionManager(IEnumerable<IFeatureDefinitionProvider> providers)
        {
            _context = new Lazy<FeatureDefinitionContext>(() =>
            {
                var context = new FeatureDefinitionContext();
                foreach (var provider in providers)
                {
                    provider.Define(context);
                }
                return context;
            });
        }

        public IReadOnlyList<FeatureGroupDefinition> GetGroups()
        {
            return _context.Value.Groups;
        }

        public FeatureDefinition? GetOrNull(string name)
        {
            return GetGroups().SelectMany(x => x.Features).FirstOrDefault(x => x.Name == name);
        }
    }
}

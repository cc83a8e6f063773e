// Stand-in for Volo.Abp.Localization (not served here): a string to be localized later, named by
// its resource type and key.
using System;

namespace Volo.Abp.Localization
{
    public class LocalizableString
    {
        public Type ResourceType { get; }

        public string Name { get; }

        public LocalizableString(Type resourceType, string name)
        {
            ResourceType = resourceType;
            Name = name;
        }

        public static LocalizableString Create<TResource>(string name)
        {
            return new LocalizableString(typeof(TResource), name);
        }

        public override string ToString()
        {
            return $"{ResourceType.Name}:{Name}";
        }
    }
}

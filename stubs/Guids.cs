// Stand-in for Volo.Abp.Guids (not served here): a generator of new Guids.
using System;

namespace Volo.Abp.Guids
{
    public interface IGuidGenerator
    {
        Guid Create();
    }

    public class SimpleGuidGenerator : IGuidGenerator
    {
        public static SimpleGuidGenerator Instance { get; } = new SimpleGuidGenerator();

        public Guid Create()
        {
            return Guid.NewGuid();
        }
    }
}

// Stand-in for Volo.Abp.Validation (not served here): the on/off value type of a feature.
namespace Volo.Abp.Validation.StringValues
{
    public interface IStringValueType
    {
    }

    public class ToggleStringValueType : IStringValueType
    {
    }
}

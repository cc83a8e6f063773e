/*
 * Defines the XTime.FileSystem feature, a toggle that defaults to on and is visible to clients,
 * inside the shared Module feature group. The group is reused when the context already has it and
 * created otherwise; both branches add the same feature.
 */
using Volo.Abp.Features;
using Volo.Abp.Localization;
using Volo.Abp.Validation.StringValues;
using QuaviNia.XTime.FileSystem.Localization;

namespace QuaviNia.XTime.FileSystem.Settings;

internal class FeaturesDefinitionProvider : FeatureDefinitionProvider
{
    public override void Define(IFeatureDefinitionContext context)
    {
        // Looking up first lets this provider share the Module group instead of defining it a
        // second time.
        var featureGroup = context.GetGroupOrNull("Module");
        if (featureGroup == null)
        {
            featureGroup = context.AddGroup(
               "Module",
               LocalizableString.Create<FileSystemResource>("XTime.Module"));

            // The feature name matches the module code used by the data seed and
            // FileSystemSettings.ModuleName.
            featureGroup.AddFeature(
                "XTime.FileSystem",
                defaultValue: "true",
                displayName: LocalizableString.Create<FileSystemResource>("XTime.FileSystem"),
                valueType: new ToggleStringValueType(),
                isVisibleToClients: true);
        }
        else
        {
            featureGroup.AddFeature(
               "XTime.FileSystem",
               defaultValue: "true",
               displayName: LocalizableString.Create<FileSystemResource>("XTime.FileSystem"),
               valueType: new ToggleStringValueType(),
               isVisibleToClients: true);
        }
    }
}

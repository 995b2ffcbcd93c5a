using System.ComponentModel;
using System.Configuration;

namespace VGX_LOADER
{
    /// <summary>
    /// The base of the program's settings classes. Mono writes a setting that still holds its
    /// default as an empty value, so before saving, every setting is set to its own value.
    /// </summary>
    public abstract class LoaderSettingsBase : ApplicationSettingsBase
    {
        protected override void OnSettingsSaving(object sender, CancelEventArgs e)
        {
            foreach (SettingsProperty property in Properties)
            {
                this[property.Name] = this[property.Name];
            }
            base.OnSettingsSaving(sender, e);
        }
    }
}

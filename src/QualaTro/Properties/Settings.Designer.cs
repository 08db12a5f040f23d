namespace QualaTro.Properties
{
    using System.CodeDom.Compiler;
    using System.Configuration;

    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)SettingsBase.Synchronized(new Settings());

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>Default output folder for conversions, set in Options.</summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string OutputFolder
        {
            get { return (string)this["OutputFolder"]; }
            set { this["OutputFolder"] = value; }
        }
    }
}

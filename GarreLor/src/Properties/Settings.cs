namespace GarreLor.Properties
{
    /// <summary>
    /// Application settings: the names of the settings and brand files that SettingsManager and
    /// BrandManager keep in the application data folder.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("GarreLorSettings.xml")]
        public string APPSETTINGS_XML
        {
            get { return ((string)(this["APPSETTINGS_XML"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("GarreLorBrand.xml")]
        public string APPBRAND_XML
        {
            get { return ((string)(this["APPBRAND_XML"])); }
        }
    }
}

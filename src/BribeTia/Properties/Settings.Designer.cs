//------------------------------------------------------------------------------
// The program's user settings.
//------------------------------------------------------------------------------

namespace BribeTia.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// The folder last dropped on the window; the folder box of step 2 shows it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string last_used_directory
        {
            get { return ((string)(this["last_used_directory"])); }
            set { this["last_used_directory"] = value; }
        }
    }
}

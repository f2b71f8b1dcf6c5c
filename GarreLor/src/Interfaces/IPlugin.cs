namespace GarreLor.Interfaces
{
    /// <summary>
    /// What GarreLor and its plugins call on each other. The host hands its own IPlugin to a plugin
    /// in Initialize (input parameter 1); the plugin logs and notifies through it. A plugin's class
    /// GarreLor.Plugins.EntryPoint implements it, referencing GarreLor.exe so both sides share this
    /// one type.
    /// </summary>
    public interface IPlugin
    {
        /// <summary>
        /// Commands of Execute answered at once, apart from the plugin's procedures.
        /// </summary>
        enum ExecuteEnum
        {
            GetAccelerometerInfoRequest = 3,
            GetExtKitValidateSNResponse = 18
        }

        /// <summary>
        /// Input: the plugin id, the host IPlugin, the plugins folder, the log level (int) and
        /// whether the working session goes on.
        /// </summary>
        void Initialize(object[] inputParameters);

        void Deinitialize();

        void Execute(int commandID, object[] inputParameters, out object[] outputParameters);

        /// <summary>
        /// Output: type (int), name, description, version, publisher and full path.
        /// </summary>
        void GetPluginInfo(out object[] outputParameters);

        void Log(string module, string message, int logType);

        void Notify(int pluginID, int eventID, object[] inputParameters, out object[] outputParameters);
    }
}

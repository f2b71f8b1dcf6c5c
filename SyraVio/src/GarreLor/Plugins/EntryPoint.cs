/*
 * Acts as the plugin entry point that a plugin manager loads, handing all command work to a
 * StateMachine it owns. Initialize reads the plugin ID and the manager from the input array, tears
 * down any earlier state machine, then builds and initializes a new one with the same array.
 * Execute forwards commands to it while it exists, and Deinitialize and Dispose release it,
 * logging through the manager. GetPluginInfo reports identity values read from the executing
 * assembly's attributes.
 */
using System;

using GarreLor.Interfaces;

namespace GarreLor.Plugins
{
    public class EntryPoint : IPlugin, IDisposable
    {
        /// <summary>
        /// The manager passed in at Initialize serves as the log sink, so it stays null until
        /// Initialize runs.
        /// </summary>
        private IPlugin pluginManager = null;
        private StateMachine stateMachine = null;
        /// <summary>
        /// Holds -1 until Initialize stores element 0 of the input array.
        /// </summary>
        private int pluginID = -1;

        public EntryPoint()
        {

        }
        ~EntryPoint()
        {

        }
        public void Initialize(object[] inputParameters)
        {
            // Element 0 must be an int and element 1 an IPlugin, and the whole array is later
            // passed unchanged to the state machine.
            pluginID = (int)inputParameters[0];
            pluginManager = (IPlugin)inputParameters[1];
            pluginManager.Log(Common.GetCurrentMethodName(), "plugin initializing..", (int)ParamLogType.enmLogType_ComFlow);
            // This runs after pluginManager is set because Deinitialize logs through it; on a
            // repeated Initialize it disposes the previous state machine before a new one replaces
            // it.
            Deinitialize();

            stateMachine = new StateMachine();

            stateMachine.Initialize(inputParameters);
            pluginManager.Log(Common.GetCurrentMethodName(), "plugin initialized", (int)ParamLogType.enmLogType_ComFlow);
        }

        public void Deinitialize()
        {
            // The null check makes repeated calls, or calls before Initialize, do nothing.
            if(stateMachine != null)
            {
                pluginManager.Log(Common.GetCurrentMethodName(), "plugin deinitializing..", (int)ParamLogType.enmLogType_ComFlow);
                stateMachine.Deinitialize();
                stateMachine.Dispose();
                stateMachine = null;
                pluginManager.Log(Common.GetCurrentMethodName(), "plugin deinitialized", (int)ParamLogType.enmLogType_ComFlow);
            }
        }

        public void Execute(int commandID, object[] inputParameters, out object[] outputParameters)
        {
            // Callers receive null output whenever no state machine exists, whether before
            // Initialize or after Deinitialize.
            outputParameters = null;
            if (stateMachine!= null)
            {
                stateMachine.Execute(commandID, inputParameters, out outputParameters);
            }
        }



        public void GetPluginInfo(out object[] outputParameters)
        {
            // Entries are, in order: plugin type, assembly title, description, file version,
            // company and assembly location.
            object[] _outputParameters = { /*PluginType*/(int)PluginType.enmPluginType_Parent,
                                            /*PluginName*/((System.Reflection.AssemblyTitleAttribute)Attribute.GetCustomAttribute(System.Reflection.Assembly.GetExecutingAssembly(), typeof(System.Reflection.AssemblyTitleAttribute))).Title,
                                            /*PluginDescription*/((System.Reflection.AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(System.Reflection.Assembly.GetExecutingAssembly(), typeof(System.Reflection.AssemblyDescriptionAttribute))).Description,
                                            /*PluginVersion*/((System.Reflection.AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(System.Reflection.Assembly.GetExecutingAssembly(), typeof(System.Reflection.AssemblyFileVersionAttribute))).Version, 
                                            /*PluginCompany*/((System.Reflection.AssemblyCompanyAttribute)Attribute.GetCustomAttribute(System.Reflection.Assembly.GetExecutingAssembly(), typeof(System.Reflection.AssemblyCompanyAttribute))).Company,
                                            /*PluginFullPath*/System.Reflection.Assembly.GetExecutingAssembly().Location};
            outputParameters = _outputParameters;
        }

        public void Log(string module, string message, int logType)
        {
            // Log requests addressed to this plugin are dropped.
            return;
        }

        public void Notify(int pluginID, int eventID, object[] inputParameters, out object[] outputParameters)
        {
            outputParameters = null;
        }

        #region Dispose
        public void Dispose()
        {
            // Dispose may run without Initialize having set the manager, so each log call is
            // guarded.
            if (pluginManager != null)
                pluginManager.Log(Common.GetCurrentMethodName(), "plugin disposing..", (int)ParamLogType.enmLogType_ComFlow);

            Deinitialize();
            if (pluginManager != null)
                pluginManager.Log(Common.GetCurrentMethodName(), "plugin disposed", (int)ParamLogType.enmLogType_ComFlow);
        }
        #endregion
    }
}

/*
 * Loads plugin DLLs from a folder, keeps the accepted ones in one shared static list with
 * sequential IDs, and passes notifications that plugins raise back to subscribers on a dedicated
 * worker thread. Initialize must run first: it creates the manager-side IPlugin object, the list,
 * the two wait handles and the queue, and then starts the worker. Deinitialize signals the worker
 * to stop and drops the queue. Plugins get the manager object in InitializePlugin and call its
 * Notify. That call queues a Notify record and sets an event, and the worker takes one record per
 * wakeup and raises PluginNotify. Loading, unloading and the lookups all work on the same list.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.IO.Ports;
using GarreLor.Interfaces;
using GarreLor.Forms;

#endregion

namespace GarreLor.Classes
{
    /// <summary>
    /// PluginManager Class job is to manage Plugins on the application
    /// </summary>
    public static class PluginManager
    {
        #region Global variables ---------------------------------------------

        /// <summary>
        /// Created in Initialize and handed to every plugin through GetManagerInterface. Its
        /// PluginNotify event is wired to pluginManagerInterface_PluginNotify, which is the only
        /// place that fills the notification queue.
        /// </summary>
        private static PluginManagerInterface pluginManagerInterface = null;

        /// <summary>
        /// Null until Initialize runs. UnloadPlugins, DeinitializePlugins and the GetPluginBy
        /// methods return early or return null while it is null.
        /// </summary>
        private static List<PluginInfo> loadedPlugins = null;

        private static Thread workerThread = null;

        private static AutoResetEvent newNotifyAvailable = null;
        private static AutoResetEvent exitThread = null;
        private static WaitHandle[] waitHandlesPool = null;

        /// <summary>
        /// Shared between the plugin threads that enqueue and the worker thread that dequeues.
        /// Every access in this class happens under lock(notifiesQueue).
        /// </summary>
        private static Queue<Notify> notifiesQueue = null;

        public delegate void NotifyEventHandler(Notify Notify);
        /// <summary>
        /// Raised on the worker thread, not on the thread that called Notify, so handlers run off
        /// the UI thread and one at a time, in queue order.
        /// </summary>
        public static event NotifyEventHandler PluginNotify;

        public delegate void PluginLoadedEventHandler(PluginInfo info);
        /// <summary>
        /// Raised inside LoadPlugin before type filtering and before LoadPlugins assigns an ID.
        /// Handlers therefore see ID -1 and may be told about plugins that LoadPlugins then rejects
        /// and disposes.
        /// </summary>
        public static event PluginLoadedEventHandler PluginLoaded;

        public delegate void PluginUnloadedEventHandler(PluginInfo info);
        /// <summary>
        /// Raised by UnloadPlugins after the plugin has been deinitialized and disposed and its
        /// Interface has been set to null.
        /// </summary>
        public static event PluginUnloadedEventHandler PluginUnloaded;

        #endregion

        #region Enums

        /// <summary>
        /// Type is read from element 0 of a plugin's info array. All works only as a wildcard in
        /// the LoadPlugins filter.
        /// </summary>
        public enum PluginTypeEnum { Unknown = -1, All = 0, PluginManager = 1, LORRATIX2CommManager = 10 };

        private enum ActionIDEnum
        {
            UserInputResponse = 100,
        }

        private enum NotifyIDEnum
        {
            RequestUserInput = 100,
        }

        #endregion

        #region Notify ----------------------------------------------------------

        /// <summary>
        /// One queued plugin notification, created by the callback and consumed by the worker.
        /// </summary>
        public class Notify
        {
            public int PluginID;
            public int NotifyID;
            public object[] InputParameters;
            public object[] OutputParameters;

            public Notify(int pluginID, int notifyID, object[] inputParameters)
            {
                this.PluginID = pluginID;
                this.NotifyID = notifyID;
                // The array is cloned shallowly. If the plugin later swaps elements in its own
                // array, the queued copy does not change, but element objects are still shared.
                if (inputParameters != null) this.InputParameters = (object[])inputParameters.Clone();
            }
        }

        #endregion

        #region PluginInfo ----------------------------------------------------------

        /// <summary>
        /// Metadata taken from the plugin's GetPluginInfo array, plus the live IPlugin instance.
        /// Interface becomes null once the plugin is unloaded or rejected by the type filter.
        /// </summary>
        public class PluginInfo
        {
            /// <summary>
            /// -32768 until LoadPlugin sets -1. LoadPlugins then numbers accepted plugins after those already loaded.
            /// </summary>
            public int ID = -32768;
            public PluginTypeEnum Type = PluginTypeEnum.Unknown;
            public string Name;
            public string Description;
            public string Version;
            public string Publisher;
            public string FileName;
            public string FullName;
            public IPlugin Interface;
        }
        #endregion
        #region Initialization/Deinitialization Methods

        /// <summary>
        /// Initialize the PluginManager
        /// </summary>
        public static void Initialize()
        {
            LogManager.Log(LogManager.GetCurrentMethodName(), "pluginManager initializing..");

            pluginManagerInterface = new PluginManagerInterface();
            // Subscribing here matters because Notify only forwards when PluginNotify has a
            // handler. A notification raised with no handler attached would be dropped.
            pluginManagerInterface.PluginNotify += new PluginManagerInterface.NotifyEventHandler(pluginManagerInterface_PluginNotify);

            loadedPlugins = new List<PluginInfo>();

            //Osservativo di messaggi dai plugins
            newNotifyAvailable = new AutoResetEvent(false);
            exitThread = new AutoResetEvent(false);
            // The order is significant. WaitAny returns the lowest index when several handles are
            // signaled, so exitThread at index 0 wins over pending notifications.
            waitHandlesPool = new WaitHandle[2] { exitThread, newNotifyAvailable };
            notifiesQueue = new Queue<Notify>();

            //avvio il thread di elaborazione
            workerThread = new Thread(WorkerThread_Callback);
            workerThread.Name = "WorkerThread_Callback()";
            // The worker blocks right away in WaitAny until a notification arrives or an exit is
            // signaled.
            workerThread.Start();

            LogManager.Log(LogManager.GetCurrentMethodName(), "pluginManager initialed successfully");
        }

        /// <summary>
        /// Deinitialize the PluginManager, terminating worker thread
        /// </summary>
        public static void Deinitialize()
        {
            // The exit event is set before joining so the worker's next WaitAny returns index 0
            // even if notifications are still queued. Those leftover notifications are discarded
            // by the Clear below and never reach PluginNotify.
            if (exitThread != null) exitThread.Set();

            if (workerThread != null && workerThread.IsAlive)
            {
                // LogManager GUI updates stay off while this thread is blocked in Join, because
                // the worker logs as it exits. They are turned back on afterwards whatever the
                // outcome.
                LogManager.DisableGUIUpdates = true; 
                // Waits up to 5000 ms. A worker still busy after that, for example inside a
                // PluginNotify handler, is aborted.
                bool terminatedOK = workerThread.Join(5000);
                LogManager.DisableGUIUpdates = false;
                
                if (!terminatedOK) workerThread.Abort();
            }

            workerThread = null;
            newNotifyAvailable = null;
            exitThread = null;

            if (notifiesQueue != null)
            {
                notifiesQueue.Clear();
                notifiesQueue = null;
            }
        }

        #endregion

        #region Plugins Methods

        public static List<PluginInfo> Plugins
        {
            get { return loadedPlugins; }
        }

        #region Plugins Load/Unload Methods

        /// <summary>
        /// Load plugins from a specific folder
        /// </summary>
        /// <param name="folder"></param>
        public static void LoadPlugins(string folder)
        {
            // A filter holding only All accepts every plugin type.
            LoadPlugins(folder, new List<PluginTypeEnum>{PluginTypeEnum.All});
        }

        /// <summary>
        /// Load plugins from a specific folder, and only pluginType.s defined
        /// </summary>
        /// <param name="folder"></param>
        /// <param name="pluginType"></param>
        public static void LoadPlugins(string folder, PluginTypeEnum pluginType)
        {
            LoadPlugins(folder, new List<PluginTypeEnum> { pluginType });
        }

        /// <summary>
        /// Load plugins from a specific folder, and only pluginType/s defined
        /// </summary>
        /// <param name="folder"></param>
        /// <param name="pluginTypes"></param>
        public static void LoadPlugins(string folder, List<PluginTypeEnum> pluginTypes)
        {
            // IDs continue after the entries already in the list, so every loaded plugin keeps a
            // distinct ID. A missing folder returns silently.
            int pluginCounter = (loadedPlugins != null) ? loadedPlugins.Count + 1 : 1;
            PluginInfo pluginInfo = null;

            LogManager.Log(LogManager.GetCurrentMethodName(), "start loading Plugins..");

            // A missing folder returns without logging a count and without touching the list.
            if (!Directory.Exists(folder))
            {
                return;
            }

            string[] dllFiles = Directory.GetFiles(folder, "*.dll");

            foreach (string fullName in dllFiles)
            {
                // On Windows, the "*.dll" search pattern can also return files whose extension
                // only starts with "dll". This check keeps only names that end exactly in .dll,
                // compared case-insensitively.
                if (fullName.ToLowerInvariant().EndsWith(".dll"))
                {
                    // Null means the DLL has no usable entry point or threw somewhere during
                    // loading.
                    pluginInfo = LoadPlugin(fullName);

                    if (pluginInfo != null)
                    {
                        // For example, with a filter of {LORRATIX2CommManager}, a plugin reporting
                        // that type is kept and numbered, and a plugin of any other type is
                        // released at once.
                        if(pluginTypes.Contains(pluginInfo.Type) || pluginTypes.Contains(PluginTypeEnum.All)) 
                        {
                            // For example, with two plugins already in the list the counter starts
                            // at 3, so the next accepted plugins get 3, 4 and so on.
                            pluginInfo.ID = pluginCounter;
                            PluginManager.loadedPlugins.Add(pluginInfo);
                            pluginCounter++;
                        }
                        else
                        {
                            // A rejected plugin is deinitialized and disposed at once. The cast
                            // requires the entry point to implement IDisposable as well; otherwise
                            // an InvalidCastException leaves LoadPlugins.
                            pluginInfo.Interface.Deinitialize();
                            ((IDisposable)pluginInfo.Interface).Dispose();
                            pluginInfo.Interface = null;
                            pluginInfo = null;
                        }
                    }
                }
            }

            // The count covers the whole list, including plugins loaded by earlier calls, not only
            // those added now.
            LogManager.Log(LogManager.GetCurrentMethodName(), PluginManager.Plugins.Count.ToString() + " plugins loaded");
        }

        /// <summary>
        /// Looks for a public class named garrelor.plugins.entrypoint, compared
        /// case-insensitively, that implements IPlugin. Any exception is swallowed: the method
        /// returns null, or the info already built if the failure came later, for example from a
        /// PluginLoaded handler.
        /// </summary>
        public static PluginInfo LoadPlugin(string fullName)
        {
            object[] pluginInformations = null;
            IPlugin pluginInterface = null;
            PluginManager.PluginInfo pluginInfo = null;

            try
            {
                LogManager.Log(LogManager.GetCurrentMethodName(), "  analyzing plugin " + Path.GetFileName(fullName));

                // In a .NET Framework application domain, an assembly loaded this way stays loaded
                // for the life of the process. UnloadPlugins releases only the plugin instance.
                Assembly assembly = Assembly.LoadFile(fullName);

                // GetTypes throws ReflectionTypeLoadException when dependencies cannot be
                // resolved. The catch below turns that into a null result.
                foreach (Type assemblyType in assembly.GetTypes())
                {
                    // Both checks lower-case the names, so any casing of the namespace and class
                    // name matches.
                    if (assemblyType.IsClass && assemblyType.IsPublic && assemblyType.Namespace.ToLower() == "garrelor.plugins" && assemblyType.FullName.ToLower() == "garrelor.plugins.entrypoint")
                    {
                        if (assemblyType.GetInterfaces().Contains(typeof(IPlugin)))
                        {
                            
                            // Needs a public parameterless constructor. If construction fails, the
                            // catch below returns null.
                            object plugin = Activator.CreateInstance(assemblyType);
                            pluginInterface = (IPlugin)plugin;
                            // The expected layout is: [0] the type as a boxed PluginTypeEnum or
                            // int, then [1] name, [2] description, [3] version, [4] publisher and
                            // [5] full name, all strings.
                            pluginInterface.GetPluginInfo(out pluginInformations);

                            pluginInfo = new PluginInfo();
                            pluginInfo.ID = -1;
                            // Unboxing a boxed int straight to the enum works because the enum's
                            // underlying type is int.
                            pluginInfo.Type = (PluginTypeEnum)pluginInformations[0];
                            pluginInfo.Name = (string)pluginInformations[1];
                            pluginInfo.Description = (string)pluginInformations[2];
                            pluginInfo.Version = (string)pluginInformations[3];
                            pluginInfo.Publisher = (string)pluginInformations[4];
                            pluginInfo.FullName = (string)pluginInformations[5];
                            // FileName comes from the full name the plugin reports, not from the
                            // path the DLL was actually loaded from.
                            pluginInfo.FileName = Path.GetFileName(pluginInfo.FullName);
                            pluginInfo.Interface = pluginInterface;

                            LogManager.Log(LogManager.GetCurrentMethodName(), string.Format("  valid plugin loaded: {0}, {1}, {2}, {3}, {4}", pluginInfo.Type.ToString(), pluginInfo.Name, pluginInfo.Description, pluginInfo.Version, pluginInfo.Publisher));

                            //notifico il caricamento del plugin
                            if (PluginLoaded != null) PluginLoaded(pluginInfo);
                        }
                        else
                        {
                            LogManager.Log(LogManager.GetCurrentMethodName(), "  " + Path.GetFileName(fullName) + " is not a valid plugin");
                        }
                    }
                }

            }
            catch (Exception)
            {
            }

            return pluginInfo;
        }

        public static void UnloadPlugins()
        {
            if (Plugins == null) return;

            LogManager.Log(LogManager.GetCurrentMethodName(), "unloading plugins..");

            // The list is cleared only after the loop. Removing entries inside the foreach would
            // throw.
            foreach (PluginInfo info in PluginManager.Plugins)
            {
                info.Interface.Deinitialize();
                ((IDisposable)info.Interface).Dispose();
                info.Interface = null;

                if (PluginUnloaded != null) PluginUnloaded(info);
            }

            // The count is logged before Clear, so it reports how many plugins were released.
            LogManager.Log(LogManager.GetCurrentMethodName(), PluginManager.Plugins.Count.ToString() + " plugins unloded");
            PluginManager.Plugins.Clear();
        }
        #endregion

        #region Plugins initialize/deinitialize

        /// <summary>
        /// An unknown ID is ignored without logging. The plugin receives, in order: its ID, the
        /// manager interface, the plugins folder, the log level as an int, and a flag that is true
        /// when NewWorkingSession is false.
        /// </summary>
        public static void InitializePlugin(int pluginID, bool NewWorkingSession)
        {
            PluginInfo pluginInfo = PluginManager.GetPluginByID(pluginID);

            if (pluginInfo != null)
            {
                LogManager.Log(LogManager.GetCurrentMethodName(), "initializing plugin " + pluginInfo.FileName + "..");
                pluginInfo.Interface.Initialize(new object[] { pluginInfo.ID, PluginManager.GetManagerInterface(), Common.Folders.Plugins, (int)LogManager.Level, !NewWorkingSession});
                LogManager.Log(LogManager.GetCurrentMethodName(), "plugin " + pluginInfo.FileName + " initialized");
            }
        }

        /// <summary>
        /// Plugins stay in the list with their Interface intact. UnloadPlugins also calls
        /// Deinitialize, so calling both runs Deinitialize twice for each plugin.
        /// </summary>
        public static void DeinitializePlugins()
        {
            if (Plugins == null) return;

            LogManager.Log(LogManager.GetCurrentMethodName(), "deinitializing plugins..");

            foreach (PluginInfo info in PluginManager.Plugins)
            {
                PluginManager.DeinitializePlugin(info.ID);
            }

            LogManager.Log(LogManager.GetCurrentMethodName(), PluginManager.Plugins.Count.ToString() + " plugins deinitialized");
        }

        public static void DeinitializePlugin(int pluginID)
        {
            PluginInfo pluginInfo = PluginManager.GetPluginByID(pluginID);

            if (pluginInfo != null)
            {
                LogManager.Log(LogManager.GetCurrentMethodName(), "deinitializing plugin " + pluginInfo.FileName + "..");
                pluginInfo.Interface.Deinitialize();
                LogManager.Log(LogManager.GetCurrentMethodName(), "plugin " + pluginInfo.FileName + " deinitialized");
            }
        }


        #endregion

        #region Plugin detection methods

        /// <summary>
        /// Linear scan that returns the first entry with a matching ID. It returns null when
        /// nothing matches or the list does not exist yet.
        /// </summary>
        public static PluginInfo GetPluginByID(int pluginID)
        {
            PluginInfo retval = null;

            if (Plugins == null) return retval;

            foreach (PluginInfo item in PluginManager.Plugins)
            {
                if (item.ID == pluginID)
                {
                    retval = item;
                    break;
                }
            }

            return retval;
        }

        /// <summary>
        /// Returns the first plugin of that type in load order. Any later plugins of the same type
        /// cannot be reached through this method.
        /// </summary>
        public static PluginInfo GetPluginByType(PluginTypeEnum pluginType)
        {
            PluginInfo retval = null;

            if (Plugins == null) return retval;

            foreach (PluginInfo item in PluginManager.Plugins)
            {
                if (item.Type == pluginType)
                {
                    retval = item;
                    break;
                }
            }

            return retval;
        }

        #endregion
        #endregion

        #region Plugin Callbacks

        /// <summary>
        /// Runs on the plugin's calling thread and returns at once with null outputs, so a plugin
        /// gets no result from its notification. The work happens later on the worker. Setting the
        /// event inside the lock keeps the worker from waking before the item is in the queue.
        /// </summary>
        private static void pluginManagerInterface_PluginNotify(int pluginID, int eventID, object[] inputParameters, out object[] outputParameters)
        {
            outputParameters = null;

            lock (notifiesQueue)
            {
                notifiesQueue.Enqueue(new Notify(pluginID, eventID, inputParameters));
                newNotifyAvailable.Set();
            }
        }

        private static void WorkerThread_Callback()
        {
            bool exitLoop = false;
            int signaledComponentIndex = 0;
            Notify Notify = null;


            LogManager.Log(LogManager.GetCurrentMethodName(), "worker thread started succesfully");

            while (!exitLoop)
            {
                lock (notifiesQueue)
                {
                    // An AutoResetEvent holds only one pending signal, so several enqueues between
                    // wakeups collapse into a single signal. Re-arming here gives each queued item
                    // its own pass. For example, with three items and one signal, the worker
                    // handles one, finds two left, sets the event again, and continues.
                    if (notifiesQueue.Count > 0) newNotifyAvailable.Set();
                }

                // Index 0 is exitThread and index 1 is newNotifyAvailable, matching the order of
                // waitHandlesPool.
                signaledComponentIndex = WaitHandle.WaitAny(waitHandlesPool);

                switch (signaledComponentIndex)
                {
                    case 0:
                        LogManager.Log(LogManager.GetCurrentMethodName(), "exitThread WaitHandle signaled, exiting thread..", LogManager.LogTypeEnum.Debug);
                        exitLoop = true;
                        break;

                    case 1:
                        Notify = null;
                        lock (notifiesQueue)
                        {
                            if (notifiesQueue.Count > 0) Notify = notifiesQueue.Dequeue();
                        }

                        if (Notify != null)
                        {
                            // Runs outside the lock, so plugins can keep enqueuing while the
                            // handlers work.
                            PluginManager.ExecuteNotify(Notify);
                        }
                        else
                        {
                            LogManager.Log(LogManager.GetCurrentMethodName(), " newNotifyAvailable WaitHandle signaled without any command in Queue to execute", LogManager.LogTypeEnum.Critical);
                        }

                        break;
                }
            }

            LogManager.Log(LogManager.GetCurrentMethodName(), "worker thread terminated succesfully");
        }

        private static void ExecuteNotify(Notify notify)
        {
            if (PluginManager.PluginNotify != null)
                PluginManager.PluginNotify(notify);
        }
        #endregion
        #region PluginManager Interface

        /// <summary>
        /// The manager's own IPlugin object, through which plugins call back. Only Log and Notify
        /// do anything; the IPlugin lifecycle members are empty.
        /// </summary>
        private class PluginManagerInterface : IPlugin, IDisposable
        {
            public delegate void NotifyEventHandler(int pluginID, int eventID, object[] inputParameters, out object[] outputParameters);
            public event NotifyEventHandler PluginNotify;

            #region Actions, Notifies, Methods

            public void Log(string module, string message, int logType)
            {
                // Plugins pass the numeric value of LogManager.LogTypeEnum, and it is cast back
                // here.
                LogManager.Log(module, message, (LogManager.LogTypeEnum)logType);
            }

            public void Notify(int pluginID, int eventID, object[] inputParameters, out object[] outputParameters)
            {
                outputParameters = null;

                // Prints the event ID using the Step06Configurazione.NotifyIDEnum names. An ID
                // with no matching member prints as its number.
                Console.WriteLine(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ffff") + " Notify: " + ((Step06Configurazione.NotifyIDEnum)eventID).ToString());

                // Forwards synchronously to the static callback, which queues the notification.
                // outputParameters therefore stays null.
                if (PluginNotify != null) PluginNotify(pluginID, eventID, inputParameters, out outputParameters);
            }

            #endregion

            #region Plugin Interface

            public void Initialize(object[] inputParameters)
            {

            }

            public void Deinitialize()
            {
            }

            public void Start()
            {
            }

            public void Stop()
            {
            }

            public void Execute(int commandID, object[] inputParameters, out object[] outputParameters)
            {
                outputParameters = null;
            }

            public void GetPluginInfo(out object[] outputParameters)
            {
                outputParameters = null;
            }

            public void Dispose()
            {
                
            }

            #endregion
        }
        #endregion

        /// <summary>
        /// Returns null before Initialize has run.
        /// </summary>
        public static IPlugin GetManagerInterface()
        {
            return pluginManagerInterface;

        }
    }
}

/*
 * Runs requested actions one at a time on a dedicated worker thread, which also runs the handler
 * for the current state each time the state changes. Initialize must come first: it reads the
 * plugin ID, host and log settings from the parameter array, creates the events and queue, starts
 * SyraVio and then the worker. Execute only enqueues an action and signals the worker; the worker
 * dequeues one action per signal and passes it to ExecuteAction. SetNewState saves the previous
 * status and wakes the worker to call ExecuteState. Deinitialize signals exit, waits for the
 * worker, then drops the events and queue.
 */
using System;
using System.Collections.Generic;
using GarreLor.Interfaces;
using System.Threading;
using SyraVio;
using GarreLor.FileManager;
using GarreLor.DiagManager;
using System.IO;
using System.Windows.Forms;

namespace GarreLor.Plugins
{
    internal partial class StateMachine : IDisposable
    {
        #region Costanti

        int TIMEOUT_EVENT_ANT_STATUS = 10000;
        int TIMEOUT_EVENT_3DFIX = 120000;
        int TIMEOUT_EVENT_DISCONNECT = 10000;
        int TIMEOUT_DIAGDOMAP = 180000;
        int TIMEOUT_LOADCFG = 15000;
        int TIMEOUT_STOPDIAG = 30000;
        int TIMEOUT_FFSCLR = 30000;
        int TIMEOUT_STARTDIAG = 30000;
        int TIMEOUT_REBOOT = 10000;
        int TIMEOUT_DIAGTEST = 10000;
        int TIMEOUT_TBUSCMD = 5000;
        double TIMEOUT_TEST_DIAG_CONNECTION = 30;
        double TIMEOUT_TEST_GPRS = 180;
        
        #endregion

        #region Private Fields

        /// <summary>
        /// Stays -1 until Initialize reads it from inputParameters[0].
        /// </summary>
        private int pluginID = -1;

        /// <summary>
        /// Set to Idle in Initialize and changed only through SetNewState, which also updates
        /// previousStatus.
        /// </summary>
        private StateMachineStatusEnum currentStatus;

        private StateMachineStatusEnum previousStatus;

        private IPlugin pluginManager;

        private Thread workerThread;

        /// <summary>
        /// Index 1 in waitHandlesPool; when it is signaled, the worker runs the handler for
        /// currentStatus.
        /// </summary>
        private AutoResetEvent statusChanged;

        /// <summary>
        /// Index 2 in waitHandlesPool; the worker sets it again while the queue still holds
        /// actions.
        /// </summary>
        private AutoResetEvent newActionAvailable;

        /// <summary>
        /// Index 0 in waitHandlesPool, so a pending exit is served before a state change or a new
        /// action.
        /// </summary>
        private AutoResetEvent exitThread;

        private WaitHandle[] waitHandlesPool;

        /// <summary>
        /// Written by callers of Execute and read by the worker thread, so Enqueue and Dequeue both
        /// run under a lock on this queue.
        /// </summary>
        private Queue<Action> actionsQueue;

        private LORRATIXConnection LORRATIXConnect;

        private DiagConfigurationHelper InputDiagParameters;

        private object[] InputParametersSendSistemi;

        private object[] InputParametersCreateMAPFiles;

        private object[] InputParametersCreateMAPFilesFinished;

        private object[] InputParametersTestTMDTSKit;

        private object[] OutputParametersTestTMDTSKit;

        private byte[] TMDECFGData;

        private byte[] sistemiLST;

        private byte[] DiagCFG;

        private byte[] TMDE_CFG;

        private byte[] TBUSDEV_CFG;

        private byte[] TBUSDEV_CFG_SERVER;

        private AutoResetEvent antennaStatusEvent;

        private AutoResetEvent Fix3DEvent;

        private AutoResetEvent disconnectEvent;

        private int GPRSError;

        private int LoadTemplateConfigError;

        private int DeviceInfoError;

        private int DiagnosisError;

        private int AccelerometerError;

        private int FactoryDefaultError;

        private string DIAGDOMAPError;

        private string TBUSCMDError;

        private int TRFIDError;

        private int TTKError;

        private int TMDTSError;

        private int KITError;

        private int RebootError;

        private int GPSError;

        private int satsInView;

        private int countAntennaStatus;

        private int countGPSFix;

        private TXTAntennaStatus antennaStatus;

        private bool bFixQuality;

        private bool bStopTest;
        
        private Coordinate Position;

        private byte noOfSatellitesTracked;

        double AltitudePosition;

        double PDOP;

        double HDOP;

        double VDOP;

        DateTime timeUTC;

        DateTime testGPRSStartTime;
        DateTime testDiagnosticVerifyConnectionStartTime;

        bool SimplifyDiagnosis = false;
        bool NotClearFileSystem = false;

        int logLevel;

        bool TRFIDIsPresent = false;

        bool BMIsPresent = false;

        bool TMDTSIsPresent = false;

        bool TTKIsPresent = false;

        int LORRATIXStatus = (int)LORRATIXStatusEnum.STARTUP;

        string strRIMEI = "";

        string strCCID = "";

        string strLORRATIXNanoFwVersion="";

        string strMinLORRATIXNanoFwVersion="";

		int CSQLevel=99;

        string strSerialNumberTRFID="";

        string strSerialNumberTTK="";

        string strSerialNumberTMDTS="";

        string strTemperatureTMDTS="";

        string strGPSRestartMode = "";

        bool DisableDiag;

        bool LORRATIXNanoUpdateIsPossible;

        int TMDTSGetSNCount;

        int numberTMDTSInstalled;

        DateTime LoadCFGDateTime;

        string DEVICE_ADDRESS_TRFID = "94";

        string IDGetSerialNumberTRFID = "03";
        string IDSetCFGValueTRFID = "12";
        string IDSuspendDevice = "10";
        int START_DEVICE_ADDRESS_TMDTS = 0x95;
        string IDGetSerialNumberTMDTS = "02";
        string IDGetTemperatureTMDTS = "30";
        string DEVICE_ADDRESS_TTK = "90";
        string IDGetSerialNumberTTK = "03";

        #endregion



        #region Public Methods

        /// <summary>
        /// Does no setup; nothing in the class can be used until Initialize has run.
        /// </summary>
        public StateMachine()
        {

        }

        /// <summary>
        /// Expects at least five elements: [0] an Int32 plugin ID, [1] the IPlugin host, [2] the
        /// log folder, [3] an Int32 log level and [4] a Boolean log flag. An element of the wrong
        /// type makes its cast throw.
        /// </summary>
        public void Initialize(object[] inputParameters)
        {

            // estrazione paramteri di input opzionali
            string logFilePath;
            bool logEnabled;

            // estrazione paramteri di input obbigatori
            pluginID = (Int32)inputParameters[0];
            pluginManager = (IPlugin)inputParameters[1];

            pluginManager.Log(Common.GetCurrentMethodName(), "initializing class..", (int)eLogLevel.FullLog);

            // inizializzazione campi privati necessari per la StateMachine
            statusChanged = new AutoResetEvent(false);
            newActionAvailable = new AutoResetEvent(false);
            exitThread = new AutoResetEvent(false);
            // WaitHandle.WaitAny returns the lowest signaled index, so this order gives exit
            // priority over a state change, and a state change priority over a new action.
            waitHandlesPool = new WaitHandle[] { exitThread, statusChanged, newActionAvailable }; // a wait handle array is necesseary to receive for the right event

            actionsQueue = new Queue<Action>();
            currentStatus = StateMachineStatusEnum.Idle;
            previousStatus = StateMachineStatusEnum.Idle;

            // estrazione parametri di input opzionali
            logFilePath = (string)inputParameters[2] + "\\SyraVio.log";
            logLevel = (Int32)inputParameters[3];
            logEnabled = (Boolean)inputParameters[4];

            // At log level 5 the old log is kept; at any other level it is deleted before the path
            // is passed to SyraVio_Initialize.
            if (logLevel != 5) // no delete se è attivo il DebugLevel
            {
                FileInfo fileInfoLog = new FileInfo(logFilePath);
                if (fileInfoLog.Exists)
                {
                    fileInfoLog.Delete();
                }
            }

            // The port and baud rate are fixed here rather than read from inputParameters. The
            // call runs before the worker starts, so no action runs before it.
            SyraVio_Initialize(logFilePath, true, "COM10", 19200, true);

            // start del thread worker
            pluginManager.Log(Common.GetCurrentMethodName(), "creating and starting worker thread..", (int)eLogLevel.FullLog);
            // A new Thread is a foreground thread by default, so it keeps the process alive until
            // Deinitialize signals exitThread.
            workerThread = new Thread(WorkerThread_Callback);
            workerThread.Start();

            // all done!
            pluginManager.Log(Common.GetCurrentMethodName(), "class initialized", (int)eLogLevel.FullLog);
        }

        public void Deinitialize()
        {

            pluginManager.Log(Common.GetCurrentMethodName(), "deinitializing class..", (int)eLogLevel.FullLog);

            // SyraVio is shut down before the worker is told to exit.
            SyraVio_Deinitialize();

            pluginManager.Log(Common.GetCurrentMethodName(), "waiting for worker thread finalizing..", (int)eLogLevel.FullLog);

            if (exitThread != null)
                exitThread.Set();

            // The worker gets up to 5000 ms to leave its loop. It can leave only between actions,
            // so a long-running action can lead to Abort.
            if (workerThread != null)
                if (workerThread.IsAlive)
                    if (workerThread.Join(5000) == false)
                        workerThread.Abort();
            workerThread = null;

            pluginManager.Log(Common.GetCurrentMethodName(), "worker thread finalized", (int)eLogLevel.FullLog);

            // After these fields are cleared, Execute and SetNewState must not be called again,
            // because they use the events and the queue.
            statusChanged = null;
            newActionAvailable = null;
            exitThread = null;

            if (actionsQueue != null)
            {
                actionsQueue.Clear();
                actionsQueue = null;
            }

            pluginManager.Log(Common.GetCurrentMethodName(), "class deinitialized", (int)eLogLevel.FullLog);
        }

        /// <summary>
        /// Returns at once with outputParameters set to null; the action itself runs later on the
        /// worker thread.
        /// </summary>
        public void Execute(int actionID, object[] inputParameters, out object[] outputParameters)
        {

            // execute is called by external context
            // this function must handle syncronously requests

            outputParameters = null;

            pluginManager.Log(Common.GetCurrentMethodName(), "enqueuing async Action ID #" + actionID.ToString() + "..", (int)eLogLevel.FullLog);
            lock (actionsQueue)
            {
                actionsQueue.Enqueue(new Action(actionID, inputParameters));
            }
            pluginManager.Log(Common.GetCurrentMethodName(), "async Action enqueued", (int)eLogLevel.FullLog);

            // An AutoResetEvent does not count signals. Several Execute calls made before the
            // worker wakes leave a single signal, so the worker re-arms the event itself.
            newActionAvailable.Set(); // wakeup thread for enqueued action processing

        }

        #endregion

        #region Private Methods

        private void WorkerThread_Callback()
        {

            bool exit = false;
            int index = 0;
            // Holds the last dequeued action so the state handler receives it. It is null if the
            // state changes before any action has run.
            Action workerThreadAction = null;

            // all done!
            pluginManager.Log(Common.GetCurrentMethodName(), "worker thread started succesfully", (int)eLogLevel.FullLog);

            while (!exit)
            {

                index = WaitHandle.WaitAny(waitHandlesPool);

                switch (index)
                {

                    case (0):
                        // Actions still in the queue are not run once exit is signaled.
                        exit = true;
                        break;

                    case (1):
                        // Uses the status read when the worker wakes. Two SetNewState calls made
                        // before that leave one signal, so only the latest state's handler runs,
                        // and only once.
                        ExecuteState(currentStatus, workerThreadAction);
                        break;

                    case (2):
                        pluginManager.Log(Common.GetCurrentMethodName(), "newActionAvailable WaitHandle signaled, " + actionsQueue.Count.ToString() + " action(s) in Queue", (int)eLogLevel.FullLog);
                        // One action is taken per newActionAvailable signal; the event is set again while actions remain.
                        lock (actionsQueue)
                        {
                            // Example: three actions and one signal. The first dequeue leaves 2
                            // and re-sets the event, the second leaves 1 and re-sets it, and the
                            // third leaves 0, so the worker goes back to waiting.
                            workerThreadAction = actionsQueue.Dequeue();
                            if (actionsQueue.Count > 0)
                                newActionAvailable.Set();
                        }
                        // Runs outside the lock so Execute can keep enqueuing while the action
                        // runs.
                        ExecuteAction(workerThreadAction);
                        break;

                }

            }

        }

        private void SetNewState(StateMachineStatusEnum newStatus)
        {

            // The old status must be saved before currentStatus is overwritten, or previousStatus
            // would equal the new state.
            previousStatus = currentStatus;
            currentStatus = newStatus;

            pluginManager.Log(Common.GetCurrentMethodName(), "setting new state machine status to " + newStatus.ToString() + " from " + previousStatus.ToString(), (int)eLogLevel.FullLog);
            // When the worker calls this itself, the state handler runs only after the current
            // action or handler returns to the wait loop.
            statusChanged.Set();

        }

        #endregion
    }

}

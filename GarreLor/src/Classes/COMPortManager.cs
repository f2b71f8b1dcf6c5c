using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;

namespace GarreLor.Classes
{
    /// <summary>
    /// Watches the serial port the LORRATIX2 is reached through, as the settings file names it:
    /// type manual uses the configured port, type auto the first port this platform lists (the
    /// USB adapter). Arrival and removal are raised as USB device events: on a WM_DEVICECHANGE the
    /// main window hands on, and from a poll, since not every platform sends that message.
    /// </summary>
    public class COMPortManager
    {
        public enum PortTypeEnum
        {
            USB,
            Manual
        }

        public class USBDeviceEventArgs : EventArgs
        {
            public string PortName;

            public USBDeviceEventArgs(string portName)
            {
                PortName = portName;
            }
        }

        public delegate void USBDeviceEventHandler(object sender, USBDeviceEventArgs e);
        public event USBDeviceEventHandler USBDeviceAttached;
        public event USBDeviceEventHandler USBDeviceRemoved;

        private const int WM_DEVICECHANGE = 0x0219;
        private const int DBT_DEVICEARRIVAL = 0x8000;
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        private const int POLL_INTERVAL = 2000;

        private Timer pollTimer = null;
        private bool lastDetected = false;

        public static PortTypeEnum SerialPortType
        {
            get
            {
                if (SettingsManager.ApplicationSettings.SerialPortSettings.Type == SettingsManager.PortTypeEnum.Manual)
                    return PortTypeEnum.Manual;
                return PortTypeEnum.USB;
            }
        }

        /// <summary>
        /// The configured port, or in auto mode the first port listed; null when there is none.
        /// </summary>
        public static string SerialPortName
        {
            get
            {
                if (SerialPortType == PortTypeEnum.Manual)
                    return SettingsManager.ApplicationSettings.SerialPortSettings.Name;

                string[] ports = SerialPort.GetPortNames();
                Array.Sort(ports);
                return ports.Length > 0 ? ports[0] : null;
            }
        }

        /// <summary>
        /// Whether the port is there now. A port the platform does not list (a pseudo-terminal,
        /// a link to one) counts when its device file exists.
        /// </summary>
        public static bool SerialPortDetected
        {
            get
            {
                string name = SerialPortName;

                if (string.IsNullOrEmpty(name))
                    return false;
                // in auto mode the name was taken from the list
                if (SerialPortType == PortTypeEnum.USB || Array.IndexOf(SerialPort.GetPortNames(), name) >= 0)
                    return true;
                return name.StartsWith("/") && File.Exists(name);
            }
        }

        /// <summary>
        /// Starts (or stops) watching the port. The window handle is the one WM_DEVICECHANGE
        /// reaches; the poll covers the platforms without it.
        /// </summary>
        public void RegisterForDeviceChange(bool register, IntPtr windowHandle)
        {
            if (pollTimer != null)
            {
                pollTimer.Stop();
                pollTimer.Dispose();
                pollTimer = null;
            }

            if (!register)
                return;

            lastDetected = SerialPortDetected;
            pollTimer = new Timer();
            pollTimer.Interval = POLL_INTERVAL;
            pollTimer.Tick += delegate { CheckPort(); };
            pollTimer.Start();

            LogManager.Log(LogManager.GetCurrentMethodName(), string.Format("watching serial port {0} ({1}), detected: {2}", SerialPortName, SerialPortType, lastDetected), LogManager.LogTypeEnum.Information);
        }

        public void ProcessWindowsMessage(ref Message m)
        {
            if (m.Msg == WM_DEVICECHANGE && (m.WParam.ToInt32() == DBT_DEVICEARRIVAL || m.WParam.ToInt32() == DBT_DEVICEREMOVECOMPLETE))
                CheckPort();
        }

        private void CheckPort()
        {
            bool detected = SerialPortDetected;

            if (detected == lastDetected)
                return;

            lastDetected = detected;
            string name = SerialPortName;
            LogManager.Log(LogManager.GetCurrentMethodName(), string.Format("serial port {0} {1}", name, detected ? "attached" : "removed"), LogManager.LogTypeEnum.Information);

            if (detected && USBDeviceAttached != null)
                USBDeviceAttached(this, new USBDeviceEventArgs(name));
            else if (!detected && USBDeviceRemoved != null)
                USBDeviceRemoved(this, new USBDeviceEventArgs(name));
        }
    }
}

using System;
using System.Drawing;
using System.Windows.Forms;
using GarreLor.Classes;
using GarreLor.Properties;
using System.Threading;

namespace GarreLor.Controls
{
    /// <summary>
    /// Wraps an existing StatusStrip whose first four items must be status, connection, serial port
    /// and date/time, in that order.
    /// </summary>
    public class StatusBar : IDisposable
    {
        /// <summary>
        /// A control to manages the application main status bar.
        /// </summary>
        // attributes
        private MethodInvoker safeDelegate;
        private ToolStripItem itemStatus;
        private ToolStripItem itemConnection;
        private ToolStripItem itemSerialPort;
        private ToolStripItem itemDateTime;
        private ToolTip balloon;
        private System.Threading.Timer timer;
        private string dateTimePattern;
        private StatusStrip statusStrip;

        // status values
        public enum SerialPortStateEnum
        {
            NotAvailable,
            Available,
        }

        // item values
        public enum StatusBarItemEnum
        {
            Status,
            Connection,
            SerialPort,
            DateTime,
        }
        
        #region Constructor
        public StatusBar(StatusStrip container)
        {
            statusStrip = container;

            // Items are taken by index, so the strip needs at least four items or this constructor
            // throws.
            itemStatus = statusStrip.Items[0];
            itemConnection = statusStrip.Items[1];
            itemSerialPort = statusStrip.Items[2];
            itemDateTime = statusStrip.Items[3];

            // datetime pattern
            dateTimePattern = GlobalizationManager.ApplicationCultureInfo.DateTimeFormat.ShortDatePattern + " " +
                              GlobalizationManager.ApplicationCultureInfo.DateTimeFormat.ShortTimePattern;

            // assign delegate refresh method
            safeDelegate = new MethodInvoker(DateTime_Refresh);

            // start timer
            timer = new System.Threading.Timer(new TimerCallback(Timer_Callback));
            // The first tick comes after 60 s, so the direct DateTime_Refresh call below fills the
            // clock until then.
            timer.Change(60000, 60000);   // 60 seconds

            // initialize balloon tooltip
            Balloon_Initialize();

            // dynamic update date time
            DateTime_Refresh();

            // Reads the static Font, ForeColor and BackColor, so set those before constructing a
            // StatusBar.
            SetStatusStripProperties();
        }
        #endregion

        private Control GetControlByName(string name)
        {
            // find and return control
            foreach (Control control in statusStrip.Items)
            {
                // Names match case-insensitively; a miss is logged as critical and returns null.
                if (control.Name.ToLower() == name.ToLower())
                    return control;
            }

            // if we are here an asserted wasn't fonuded
            LogManager.Log(LogManager.GetCurrentMethodName(), " unable to identify control by name '" + name + "'", LogManager.LogTypeEnum.Critical);
            return null;
        }

        // properties
        public StatusStrip Container
        {
            get { return statusStrip; }
            set { statusStrip = value; }
        }

        /// <summary>
        /// Shared by every StatusBar; Dispose disposes and nulls it, so assign a new Font before
        /// creating another instance.
        /// </summary>
        public static Font Font
        {
            // Stores a clone, so the caller keeps ownership of the Font it passed and may dispose
            // it.
            set { fontText = (Font)value.Clone(); }
            get { return fontText; }
        }

        public static Color ForeColor
        {
            set { foreColor = value; }
            get { return foreColor; }
        }

        public static Color BackColor
        {
            set { backColor = value; }
            get { return backColor; }
        }

        private static Font fontText = new Font("Trebuchet MS", 9F, FontStyle.Regular);
        private static Color foreColor = SystemColors.ControlText;
        private static Color backColor = SystemColors.Control;
        private void SetStatusStripProperties()
        {
            // status bar colors
            statusStrip.BackColor = backColor;

            // set global font for thsi status stripe
            foreach (ToolStripItem item in statusStrip.Items)
            {
                item.Font = fontText;
                item.ForeColor = foreColor;
                item.BackColor = backColor;
            }
        }

        private void Balloon_Initialize()
        {
            balloon = new ToolTip();
            balloon.UseFading = true;
            balloon.UseAnimation = true;
            balloon.IsBalloon = true;
            balloon.ShowAlways = false;
            balloon.InitialDelay = 0;
            balloon.ReshowDelay = 0;
        }

        private void Balloon_Show(StatusBarItemEnum item, string title, string message, ToolTipIcon icon)
        {
            // No balloon is shown until the main window exists.
            if (WindowsManager.MainUIWindow == null)
                return;

            // One ToolTip is reused, so earlier balloon registrations are cleared first.
            balloon.RemoveAll();
            balloon.ToolTipTitle = title;
            balloon.ToolTipIcon = icon;

            // X is the sum of the widths of the items left of the target, e.g. serial port with
            // status 300 and connection 120 gives X = 420.
            Point show_point = Point.Empty;

            // calculate statusbar item width to set balloon point target
            switch (item)
            {
                // status item
                case StatusBarItemEnum.Status:
                    show_point.X += 0;
                    break;

                // connection item
                case StatusBarItemEnum.Connection:
                    show_point.X += itemStatus.Width;
                    break;

                // serial port item
                case StatusBarItemEnum.SerialPort:
                    show_point.X += itemStatus.Width + itemConnection.Width;
                    break;

                // date time item
                case StatusBarItemEnum.DateTime:
                    show_point.X += itemStatus.Width + itemConnection.Width + itemSerialPort.Width;
                    break;
            }

            // correct balloon height
            show_point.Y += 2;

            // show balloon
            // Net vertical offset is 2 + (-78) = -76 px from the strip's top, so the balloon sits
            // above the strip.
            show_point.Y -= 78;  // based on debug
            // The balloon stays up for 10 000 ms (10 s).
            balloon.Show(message, statusStrip, show_point, 10000);
        }

        internal void SetStatusText(string message)
        {
            itemStatus.Text = message;
        }

        /// <summary>
        /// Unlike SetConnectionStatus, this shows a balloon on every call, even when the state has
        /// not changed.
        /// </summary>
        internal void SetSerialPortStatus(SerialPortStateEnum state)
        {
            string balloon_title = null;
            string balloon_message = null;
            ToolTipIcon balloon_icon = ToolTipIcon.Info;

            // set item status icon
            switch (state)
            {
                case SerialPortStateEnum.Available:
                    itemSerialPort.Text = GlobalizationManager.GetString("MDI_CTL_STBAR_RES02");
                    // fixes issue when setting bitmap to buttons image
                    itemSerialPort.Image = (Bitmap)Resources.com_available.Clone();
                    break;

                case SerialPortStateEnum.NotAvailable:
                    itemSerialPort.Text = GlobalizationManager.GetString("MDI_CTL_STBAR_RES01");
                    // fixes issue when setting bitmap to buttons image
                    itemSerialPort.Image = (Bitmap)Resources.com_unavailable.Clone();
                    break;
            }

            // build balloon message
            switch (COMPortManager.SerialPortType)
            {
                // USB ports use their own title and messages; every other port type uses the
                // default set, whose loss message also names the port.
                case COMPortManager.PortTypeEnum.USB:
                    // show balloon after connection restablished
                    if (state == SerialPortStateEnum.Available)
                    {
                        balloon_title = GlobalizationManager.GetString("MDI_CTL_STBAR_RES07");
                        balloon_message = GlobalizationManager.GetString("MDI_CTL_STBAR_RES08", COMPortManager.SerialPortName);
                        balloon_icon = ToolTipIcon.Info;
                    }

                    // show balloon after connection lost
                    else if (state == SerialPortStateEnum.NotAvailable)
                    {
                        balloon_message = GlobalizationManager.GetString("MDI_CTL_STBAR_RES09");
                        balloon_title = GlobalizationManager.GetString("MDI_CTL_STBAR_RES07");
                        balloon_icon = ToolTipIcon.Error;
                    }
                    break;

                default:
                    // show balloon after connection restablished
                    if (state == SerialPortStateEnum.Available)
                    {
                        balloon_title = GlobalizationManager.GetString("MDI_CTL_STBAR_RES13");
                        balloon_message = GlobalizationManager.GetString("MDI_CTL_STBAR_RES14", COMPortManager.SerialPortName);
                        balloon_icon = ToolTipIcon.Info;
                    }

                    // show balloon after connection lost
                    else if (state == SerialPortStateEnum.NotAvailable)
                    {
                        balloon_message = GlobalizationManager.GetString("MDI_CTL_STBAR_RES15", COMPortManager.SerialPortName);
                        balloon_title = GlobalizationManager.GetString("MDI_CTL_STBAR_RES13");
                        balloon_icon = ToolTipIcon.Error;
                    }
                    break;
            }

            // show balloon message
            Balloon_Show(StatusBarItemEnum.SerialPort, balloon_title, balloon_message, balloon_icon);
        }

        internal void SetConnectionStatus(DataManager.ConnectionCheck.ConnectionStateEnum state)
        {
            string balloon_title = null;
            string balloon_message = null;
            // Stays Info for every connection state, NotAvailable included.
            ToolTipIcon balloon_icon = ToolTipIcon.Info;
            bool show_balloon = false;

            // set item status icon
            switch (state)
            {
                // Unknown and Checking only update the text and icon; show_balloon stays false, so
                // no balloon.
                case DataManager.ConnectionCheck.ConnectionStateEnum.Unknown:
                    itemConnection.Text = GlobalizationManager.GetString("MDI_CTL_STBAR_RES03");
                    // fixes issue when setting bitmap to buttons image
                    itemConnection.Image = (Bitmap)Resources.connection_unknown.Clone();
                    break;

                case DataManager.ConnectionCheck.ConnectionStateEnum.Checking:
                    itemConnection.Text = GlobalizationManager.GetString("MDI_CTL_STBAR_RES04");
                    // fixes issue when setting bitmap to buttons image
                    itemConnection.Image = (Bitmap)Resources.connection_check.Clone();
                    break;

                case DataManager.ConnectionCheck.ConnectionStateEnum.Available:
                    itemConnection.Text = GlobalizationManager.GetString("MDI_CTL_STBAR_RES05");
                    // fixes issue when setting bitmap to buttons image
                    itemConnection.Image = (Bitmap)Resources.connection_available.Clone();
                    balloon_message = GlobalizationManager.GetString("MDI_CTL_STBAR_RES11");   // connection checking message
                    show_balloon = true;
                    break;
                
                case DataManager.ConnectionCheck.ConnectionStateEnum.NotAvailable:
                    itemConnection.Text = GlobalizationManager.GetString("MDI_CTL_STBAR_RES06");
                    // fixes issue when setting bitmap to buttons image
                    itemConnection.Image = (Bitmap)Resources.connection_notavailable.Clone();
                    balloon_message = GlobalizationManager.GetString("MDI_CTL_STBAR_RES12");   // connection checking message
                    show_balloon = true;
                    break;
            }

            // show notification message before action (only on status change)
            if (show_balloon &&
                DataManager.ConnectionCheck.State != DataManager.ConnectionCheck.LastState)
            {
                // get balloon message
                balloon_title = GlobalizationManager.GetString("MDI_CTL_STBAR_RES10");   // connection test title (equals for all states)

                // show message
                Balloon_Show(StatusBarItemEnum.Connection, balloon_title, balloon_message, balloon_icon);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread; Invoke blocks it until the UI thread has run the refresh.
        /// </summary>
        private void Timer_Callback(object sender)
        {
            // add datetime item text in main thread (statusStrip.Items) to avoid invalid operation exception
            statusStrip.Invoke(safeDelegate);
        }

        private void DateTime_Refresh()
        {
            // The pattern has no seconds, which matches the 60 s refresh interval.
            itemDateTime.Text = DateTime.Now.ToString(dateTimePattern);
        }

        #region IDisposable Members

        /// <summary>
        /// Timeout.Infinite (-1) for both due time and period stops further timer callbacks.
        /// </summary>
        public void Dispose()
        {
            // dispose unmanaged objects
            timer.Change(Timeout.Infinite, Timeout.Infinite);
            // fontText is static, so this affects every StatusBar, not just this one.
            fontText.Dispose();
            fontText = null;

            // dispose managed objects
            balloon.Dispose();
            balloon = null;
            itemStatus = null;
            itemConnection = null;
            itemSerialPort = null;
            itemDateTime = null;
            statusStrip = null;

        }

        #endregion
    }
}

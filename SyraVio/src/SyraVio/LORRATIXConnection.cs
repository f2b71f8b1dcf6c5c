using System.Windows.Forms;

namespace SyraVio
{
    /// <summary>
    /// The one LORRATIXComand of the process: whoever drives the LORRATIX2 (the plugin's state
    /// machine, each time the host initializes it) gets the same library object, so a single serial
    /// port and a single parser thread serve the device.
    /// </summary>
    public class LORRATIXConnection
    {
        private static LORRATIXConnection instance = null;
        private static readonly object lockInstance = new object();

        public LORRATIXComand LORRATIX;

        private LORRATIXConnection(Control parent)
        {
            LORRATIX = new LORRATIXComand(parent);
        }

        /// <summary>
        /// The parent control (may be null) is taken only by the first call, which creates the
        /// library object.
        /// </summary>
        public static LORRATIXConnection GetInstance(Control parent)
        {
            lock (lockInstance)
            {
                if (instance == null)
                    instance = new LORRATIXConnection(parent);
                return instance;
            }
        }
    }
}

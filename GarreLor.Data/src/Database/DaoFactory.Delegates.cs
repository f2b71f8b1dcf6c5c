/*
 * Declares, inside the partial DaoFactory class, two delegate types that each carry a single text
 * description for error and debug notifications.
 */
using System.ServiceModel;

namespace GarreLor.Database
{
    /// <summary>
    /// Fabbrica di DAOs
    /// </summary>
    public partial class DaoFactory
    {
        #region Events

        #region Delegates

        public delegate void NotifyErrorEventHandler(string error_description);

        public delegate void NotifyDebugEventHandler(string debug_description);

        #endregion

        #endregion
    }
}

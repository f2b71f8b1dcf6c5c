using System.Windows.Forms;

namespace SyraVio
{
    /// <summary>
    /// Runs a method on the thread that owns a control (the form using the library), so that event
    /// handlers may touch the form. The call is queued, not waited for, so the receive thread never
    /// waits on a form that is itself waiting for a reply. Without a control, or before its handle
    /// exists, the method runs at once.
    /// </summary>
    internal class ControlInvoker
    {
        private Control control;

        public ControlInvoker(Control control)
        {
            this.control = control;
        }

        public void Invoke(MethodCallInvoker metodo, params object[] argomenti)
        {
            if (control != null && control.IsHandleCreated && control.InvokeRequired)
                control.BeginInvoke(metodo, new object[] { argomenti });
            else
                metodo(argomenti);
        }
    }
}

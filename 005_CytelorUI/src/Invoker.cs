namespace Cytelor.UI
{
    using System;
    using System.Windows.Forms;

    public static class Invoker
    {
        /// <summary>
        /// Named delegate types so callers can pass lambdas or method groups to Control.Invoke,
        /// which takes a Delegate.
        /// </summary>
        public delegate void NoParamenterInvoker();
        public delegate void SingleParamenterInvoker<T>(T parameter);
        public delegate void DoubleParamenterInvoker<T1, T2>(T1 parameter1, T2 parameter2);

        /// <summary>
        /// Simplified method to prepare and invoke a Control on the primary thread. Invoke will still run synchronously, just like a standard invoke. If the method is already running on the (primary) control thread, it will run directly.
        /// </summary>
        /// <param name="control"></param>
        /// <param name="method"></param>
        public static void Invoke(Control control, NoParamenterInvoker method)
        {
            // In some marshalling cases, this can create a deadlock because the handle is not actually created
            // at the time of the marshall.  When no marshalling is required, run the method directly instead.
            if (!control.InvokeRequired) { method(); return; }
            // Control.Invoke blocks until the method finishes on the control's thread.
            control.Invoke(method);
        }

        /// <summary>
        /// Simplified method to prepare and invoke a Control on the primary thread. Invoke will still run synchronously, just like a standard invoke. If the method is already running on the (primary) control thread, it will run directly.
        /// </summary>
        /// <param name="control"></param>
        /// <param name="method"></param>
        public static void Invoke<T>(Control control, SingleParamenterInvoker<T> method, T parameter)
        {
            // In some marshalling cases, this can create a deadlock because the handle is not actually created
            // at the time of the marshall.  When no marshalling is required, run the method directly instead.
            if (!control.InvokeRequired) { method(parameter); return; }
            // The parameter is passed through Control.Invoke's argument array and must match T.
            control.Invoke(method, parameter);
        }

        /// <summary>
        /// Simplified method to prepare and invoke a Control on the primary thread. Invoke will still run synchronously, just like a standard invoke. If the method is already running on the (primary) control thread, it will run directly.
        /// </summary>
        /// <param name="control"></param>
        /// <param name="method"></param>
        public static void Invoke<T1, T2>(Control control, DoubleParamenterInvoker<T1, T2> method, T1 parameter1, T2 parameter2)
        {
            // In some marshalling cases, this can create a deadlock because the handle is not actually created
            // at the time of the marshall.  When no marshalling is required, run the method directly instead.
            if (!control.InvokeRequired) { method(parameter1, parameter2); return; }
            // Arguments are passed in declaration order to match the delegate signature.
            control.Invoke(method, parameter1, parameter2);
        }
    }
}

/*
 * Saves a Scope on a background task behind a progress dialog and shows any failure in a message
 * box, ending the process after a COMException. NullScopeSave does nothing on Save.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Obrotro.Console.CommonControls.DialogHost;
using Obrotro.GroupPolicy.DataModel;
using Obrotro.GroupPolicy.GpmcSnapin.Properties;
using Obrotro.GroupPolicy.ToStudioLib;
using Unity;

namespace Obrotro.GroupPolicy.GpmcSnapin.ViewModel
{
    public sealed class ScopeSave : IScopeSave
    {
        /// <summary>
        /// Takes the Scope from the container, so the container must be able to resolve one.
        /// </summary>
        public ScopeSave(IUnityContainer container)
        {
            Container = container;
            Scope = container.Resolve<Scope>();
        }

        public ScopeSave(IUnityContainer container, Scope scope)
        {
            Container = container;
            Scope = scope;
        }

        /// <summary>
        /// Reads the error captured by the completed handler right after RunWorkerAsync returns, so
        /// a failure is reported only if that handler has already run.
        /// </summary>
        public void Save()
        {
            Log.Tracer.TraceInformation("ScopeSave.cs-41");
            Exception error = null;

            TaskProcessor processor = Container.Resolve<TaskProcessor>();
            processor.Title = Resources.PolicyEditor_UpdateProgressTitle;
            processor.Message = Resources.PolicyEditor_UpdateProgressMessage;
            processor.UseProgressDialog = true;
            processor.DoWork += (s, e) =>
            {
                Scope.Save();
            };
            processor.RunWorkerCompleted += (s, e) =>
            {
                if (e.Error != null)
                {
                    Log.Tracer.TraceError("ScopeSave.cs-54 " + e.Error.Message);
                    error = e.Error;
                }
            };
            processor.RunWorkerAsync();

            if (error == null)
            {
                Log.Tracer.TraceExit("ScopeSave.cs-63 no error");
                return;
            }

            // A concurrency conflict shows its own message; any other error is formatted in with
            // its full ToString text, and literal backslash-n pairs in the result become real line
            // breaks.
            string message = error is DBConcurrencyException
                ? error.Message
                : Resources.PolicyEditor_UpdateFailureDescription(error.ToString())
                    .Replace("\\n", "\n");
            CtxMessageBox msbox = new CtxMessageBox
            {
                Caption = Resources.Main_MessageBoxCaption,
                Icon = CtxMessageBoxIcon.None,
                Text = message,
                Buttons = CtxMessageBoxButton.OK
            };
            var dialogHost = Container.Resolve<IDialogHost>();
            dialogHost.ShowDialog(msbox);

            // COM failures go on to ExitApp after the user has closed the first message.
            if (error is COMException)
            {
                ExitApp();
            }
        }

        /// <summary>
        /// Shows the fatal-error message, then kills the current process at once, so nothing after
        /// it runs and no shutdown code gets a chance.
        /// </summary>
        private void ExitApp()
        {
            CtxMessageBox msbox = new CtxMessageBox
            {
                Caption = Resources.Main_MessageBoxCaption,
                Icon = CtxMessageBoxIcon.None,
                Text = Resources.PolicyEditor_FatalError,
                Buttons = CtxMessageBoxButton.OK
            };
            var dialogHost = Container.Resolve<IDialogHost>();
            dialogHost.ShowDialog(msbox);

            Process.GetCurrentProcess().Kill();
        }

        private IUnityContainer Container { get; }

        private Scope Scope { get; }
    }

    public sealed class NullScopeSave : IScopeSave
    {
        public void Save() { }
    }
}

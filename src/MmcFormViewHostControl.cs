/*
 * Hosts a WPF user control inside an MMC form view by wrapping it in a Windows Forms ElementHost.
 * Initialize must run before the other members: it takes a Unity container from the view's
 * description tag, resolves the WPF control from it, wraps the control and registers this host
 * back into the container. Select and the PreviewKeyDown handler work together so that a Tab press
 * is passed to dialog-key handling instead of the default selection.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Microsoft.ManagementConsole;
using Unity;

namespace Obrotro.GroupPolicy.GpmcSnapin
{
    public class MmcFormViewHostControl : UserControl, IFormViewControl
    {
        /// <summary>
        /// Static, so the Initialize bodies of all host instances run one at a time.
        /// </summary>
        private static readonly object Lock = new object();

		public const string HostedUserControlTypeString = "HostedUserControlType";

		private ElementHost _elementHost;
        private Keys _lastKeyCode;
        private IContainer components;
        private FormView _view;

        public MmcFormViewHostControl()
        {
            InitializeComponent();
        }

        public void Initialize(FormView view)
        {
            Log.Tracer.TraceInformation("MmcFormViewHostControl.cs-34");

            Dock = DockStyle.Fill;
            _view = view;
            lock (Lock)
            {
                var container = (IUnityContainer)view.ViewDescriptionTag;
                // The control's type is itself registered as a Type under this name, and the
                // instance is then resolved by that type and the same name.
                Type type = container.Resolve<Type>(HostedUserControlTypeString);
                var control = (System.Windows.Controls.UserControl)container.Resolve(type, HostedUserControlTypeString);
                control.Background = SystemColors.WindowBrush;
                control.Foreground = SystemColors.WindowTextBrush;
                // NaN means automatic sizing in WPF, so the control fills the docked host.
                control.Height = double.NaN;
                control.Width = double.NaN;
                _elementHost = new ElementHost();
                // Clearing the map stops the host from copying Windows Forms font and color
                // properties onto the child, which keeps the brushes set above.
                _elementHost.PropertyMap.Clear();
                _elementHost.Dock = DockStyle.Fill;
                _elementHost.Child = control;
                _elementHost.PreviewKeyDown += ElementHostPreviewKeyDown;
                Controls.Add(_elementHost);
                // Creating a Graphics forces the window handle to exist now; the object itself is
                // discarded.
                using (CreateGraphics()) { }

                // Lets objects later resolved from the same container get this host.
                container.RegisterInstance(this);
            }
        }

        public void SelectScopeNode(ScopeNode scopeNode)
        {
            _view.SelectScopeNode(scopeNode);
        }

        protected override void Select(bool directed, bool forward)
        {
            Log.Tracer.TraceInformation($"MmcFormViewHostControl.cs-70 {directed} {forward}");

            if (_elementHost == null)
            {
                Log.Tracer.TraceExit("MmcFormViewHostControl.cs-74 _elementHost null");
                return;
            }

            // Only a directed selection that follows a Tab key on the active ElementHost is
            // treated as tab navigation.
            if (ActiveControl == _elementHost && directed && _lastKeyCode == Keys.Tab)
            {
                Log.Tracer.TraceInformation("MmcFormViewHostControl.cs-80");
                ProcessDialogKey(_lastKeyCode);
            }
            else
            {
                Log.Tracer.TraceInformation("MmcFormViewHostControl.cs-85");
                base.Select(directed, forward);
            }

            // Cleared so a later Select not caused by the keyboard is not mistaken for a Tab.
            _lastKeyCode = Keys.None;
        }

        private void ElementHostPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (_elementHost != null)
            {
                _lastKeyCode = e.KeyCode;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
        #endregion
    }
}

// Stand-in for the Microsoft Management Console 3.0 managed API (Microsoft.ManagementConsole.dll):
// the console object and its message-box parameters (Advanced namespace). It is not the real console.
using System;
using System.Windows.Forms;

namespace Microsoft.ManagementConsole.Advanced
{
    public class MessageBoxParameters
    {
        public MessageBoxButtons Buttons { get; set; }
        public string Caption { get; set; }
        public string Text { get; set; }
        public MessageBoxIcon Icon { get; set; }
        public MessageBoxDefaultButton DefaultButton { get; set; }
    }

    /// <summary>The console as the snap-in sees it.</summary>
    public sealed class Console
    {
        /// <summary>
        /// Answers ShowDialog in place of the console's message box (set by a host or a test).
        /// When null, a plain System.Windows.Forms.MessageBox is shown.
        /// </summary>
        public Func<MessageBoxParameters, DialogResult> MessageBoxAnswer { get; set; }

        /// <summary>Window handle dialogs may be parented to; zero by default (no owner).</summary>
        public IntPtr Handle { get; set; }

        /// <summary>The node last selected through FormView.SelectScopeNode.</summary>
        public ScopeNode SelectedNode { get; internal set; }

        public DialogResult ShowDialog(MessageBoxParameters parameters)
        {
            if (parameters == null) throw new ArgumentNullException(nameof(parameters));
            var answer = MessageBoxAnswer;
            if (answer != null) return answer(parameters);
            return MessageBox.Show(parameters.Text, parameters.Caption, parameters.Buttons,
                parameters.Icon, parameters.DefaultButton);
        }
    }
}

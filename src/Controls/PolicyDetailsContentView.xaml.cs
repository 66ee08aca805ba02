/*
 * Code-behind for a UserControl that only loads its XAML-defined content and has no logic of its
 * own.
 */
using System.Windows.Controls;

namespace Obrotro.GroupPolicy.GpmcSnapin.Controls
{
    /// <summary>
    /// Interaction logic for PolicyDetailsContentView.xaml
    /// </summary>
    public partial class PolicyDetailsContentView : UserControl
    {
        public PolicyDetailsContentView()
        {
            InitializeComponent();
        }
    }
}

/*
 * Shows one modeling entry in its own window: after the markup loads, the content is replaced by a
 * split results view of the entry's computer and user results, and the title names the entry.
 */
using System.Windows;
using System.Windows.Markup;
using Unity;
using Obrotro.GroupPolicy.DataModel;

namespace Obrotro.GroupPolicy.GpmcSnapin.Controls
{
    /// <summary>
    /// Interaction logic for ModelingPopup.xaml
    /// </summary>
    public partial class ModelingPopup : Window
    {
        public ModelingPopup(ModelingListModel modeling, IUnityContainer container)
        {
            InitializeComponent();

            Content = new GpmcModelingSplitResultsView(
                container.Resolve<HostResources>(),
                modeling.ComputerResults,
                modeling.UserResults);
            Title = Properties.Resources.ModelingPopup_Title(modeling.Name);
        }
    }
}

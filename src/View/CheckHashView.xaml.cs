/*
 * Code-behind of the hash check page: its view model gets the shared hashing service and becomes
 * the data context.
 */
using System.Windows.Controls;
using ElveRel.Services;
using ElveRel.ViewModel;

namespace ElveRel.View
{
    public partial class CheckHashView : UserControl
    {
        public CheckHashView(HashCalculateService hashCalculateService)
        {
            InitializeComponent();
            DataContext = new CheckHashViewModel(hashCalculateService);
        }
    }
}

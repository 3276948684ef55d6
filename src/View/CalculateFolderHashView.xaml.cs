/*
 * Code-behind of the folder page: builds its view model from the shared hashing service and sets
 * it as the data context.
 */
using System.Windows.Controls;
using ElveRel.Services;
using ElveRel.ViewModel;

namespace ElveRel.View
{
    public partial class CalculateFolderHashView : UserControl
    {
        public CalculateFolderHashView(HashCalculateService hashCalculateService)
        {
            InitializeComponent();
            DataContext = new CalculateFolderHashViewModel(hashCalculateService);
        }
    }
}

/*
 * Code-behind of the file page: builds its view model from the shared hashing service and sets it
 * as the data context.
 */
using System.Windows.Controls;
using ElveRel.Services;
using ElveRel.ViewModel;

namespace ElveRel.View
{
    public partial class CalculateFileHashView : UserControl
    {
        public CalculateFileHashView(HashCalculateService hashCalculateService)
        {
            InitializeComponent();
            DataContext = new CalculateFileHashViewModel(hashCalculateService);
        }
    }
}

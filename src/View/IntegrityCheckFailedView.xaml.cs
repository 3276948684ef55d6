/*
 * Window shown after a failed integrity check. It closes when its view model raises RequestClose.
 */
using System.Windows;
using ElveRel.ViewModel;

namespace ElveRel.View
{
    public partial class IntegrityCheckFailedView : Window
    {
        public IntegrityCheckFailedView()
        {
            InitializeComponent();
            var viewModel = new IntegrityCheckFailedViewModel();
            viewModel.RequestClose += Close;
            DataContext = viewModel;
        }
    }
}

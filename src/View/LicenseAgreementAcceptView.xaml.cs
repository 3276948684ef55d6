/*
 * Window that asks for the licence agreement to be accepted. It closes when its view model raises
 * RequestClose.
 */
using System.Windows;
using ElveRel.ViewModel;

namespace ElveRel.View
{
    public partial class LicenseAgreementAcceptView : Window
    {
        public LicenseAgreementAcceptView()
        {
            InitializeComponent();
            var viewModel = new LicenseAgreementAcceptViewModel();
            viewModel.RequestClose += Close;
            DataContext = viewModel;
        }
    }
}

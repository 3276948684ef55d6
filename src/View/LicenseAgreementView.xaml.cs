/*
 * Window that shows the licence agreement through a new LicenseAgreementViewModel.
 */
using System.Windows;
using ElveRel.ViewModel;

namespace ElveRel.View
{
    public partial class LicenseAgreementView : Window
    {
        public LicenseAgreementView()
        {
            InitializeComponent();
            DataContext = new LicenseAgreementViewModel();
        }
    }
}

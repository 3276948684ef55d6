/*
 * Main window. Its licence handler opens the agreement as a modal dialog owned by this window.
 */
using System.Windows;

namespace ElveRel.View
{
    public partial class MainView : Window
    {
        public MainView()
        {
            InitializeComponent();
        }

        private void ShowLicenseAgreement(object sender, RoutedEventArgs e)
        {
            new LicenseAgreementView { Owner = this }.ShowDialog();
        }
    }
}

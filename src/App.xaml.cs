using System.Windows;
using System.Windows.Threading;
using ElveRel.Exceptions;
using ElveRel.Services;
using ElveRel.View;
using ElveRel.ViewModel;

namespace ElveRel
{
    public partial class App : Application
    {
        /// <summary>
        /// The native library is checked first. A failed check shows only its own window;
        /// otherwise the licence agreement is asked for until it is accepted for this version.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            DispatcherUnhandledException += ShowError;

            try
            {
                HashCalculator.Instance().VerifyIntegrity();
            }
            catch (IntegrityCheckFailedException)
            {
                new IntegrityCheckFailedView().Show();
                return;
            }

            if (LicenseAgreementService.CheckLicenseAgreementIsAccepted())
                new MainView().Show();
            else
                new LicenseAgreementAcceptView().Show();
        }

        /// <summary>
        /// An exception left on the UI thread shows its base cause, and the program goes on.
        /// </summary>
        private void ShowError(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            e.Handled = true;
            new ErrorView { DataContext = new ErrorViewModel(e.Exception.GetBaseException().Message) }.ShowDialog();
        }
    }
}

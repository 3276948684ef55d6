using System.Windows;

namespace ElveRel.View
{
    /// <summary>
    /// Shown as a dialog, so its cancel button closes it.
    /// </summary>
    public partial class ErrorView : Window
    {
        public ErrorView()
        {
            InitializeComponent();
        }
    }
}

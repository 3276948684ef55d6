/*
 * A user control that holds one path. Its browse handler opens either the Windows Forms folder
 * browser or the Win32 open-file dialog, which is chosen once at construction. The path is kept in
 * a dependency property, so XAML and view models can bind it and read it.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace ElveRel.Controls.FileField
{
    /// <summary>
    /// Поле выбора пути к файлу или папке
    /// </summary>
    public partial class FileField : UserControl
    {
        public static readonly DependencyProperty SelectedFileNameProperty =
            DependencyProperty.Register(nameof(SelectedFileName), typeof(string), typeof(FileField));

        private readonly bool selectFolder;

        /// <param name="selectFolder">true - выбор папки, false - выбор файла</param>
        public FileField(bool selectFolder)
        {
            this.selectFolder = selectFolder;
            InitializeComponent();
        }

        public string SelectedFileName
        {
            get => (string)GetValue(SelectedFileNameProperty);
            set => SetValue(SelectedFileNameProperty, value);
        }

        private void Browse(object sender, RoutedEventArgs e)
        {
            if (selectFolder)
            {
                // The dialog starts at the current path and is disposed after use. A cancelled
                // dialog leaves SelectedFileName unchanged.
                using (var dialog = new System.Windows.Forms.FolderBrowserDialog { SelectedPath = SelectedFileName })
                {
                    if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        SelectedFileName = dialog.SelectedPath;
                }
            }
            else
            {
                var dialog = new OpenFileDialog { FileName = SelectedFileName };
                // ShowDialog returns a bool?, so both false and null count as a cancel.
                if (dialog.ShowDialog() == true)
                    SelectedFileName = dialog.FileName;
            }
        }
    }
}

/*
 * Code-behind of the installer window. It sets a new ViewModel as DataContext and passes the
 * window's events to it. The install button hands the selected plugin to Functions.Install, and
 * the two selectors clear the messages that the view model shows.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace prinoVio
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();

            // Each handler below reads the view model back with as, so a handler does nothing if
            // DataContext is not a ViewModel.
            DataContext = new ViewModel();
        }

        private void Move(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is down, so other buttons are ignored.
            if (e.ChangedButton == MouseButton.Left)
            {
                DragMove();
            }
        }

        private void Help(object sender, RoutedEventArgs e)
        {
            try
            {
                // UseShellExecute lets the shell open the address in the default browser, and any
                // failure is swallowed.
                Process.Start(new ProcessStartInfo("https://plugin-vendor.example/") { UseShellExecute = true});
            }
            catch
            {
            }
        }

        private void Cancel(object sender, RoutedEventArgs e) => Close();

        private void Install(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as ViewModel;

            if (vm != null)
            {
                Models.Functions.Install(vm.SelectedPlugin, vm);
            }
        }

        private void ChangeLanguage(object sender, SelectionChangedEventArgs e)
        {
            var vm = DataContext as ViewModel;

            if (vm != null)
            {
                vm.Rename(vm.SelectedLanguage);
                // The messages and progress are cleared because they were written in the previous
                // language.
                vm.ErrorText = string.Empty;
                vm.SuccessText = string.Empty;
                vm.Progress = 0;
                LiscenceViewer.ScrollToTop();
            }
        }

        private void PluginChange(object sender, SelectionChangedEventArgs e)
        {
            var vm = DataContext as ViewModel;

            if (vm != null)
            {
                // Only the error is cleared, so a success message and the progress bar stay.
                vm.ErrorText = string.Empty;
            }
        }
    }
}

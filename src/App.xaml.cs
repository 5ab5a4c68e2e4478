/*
 * Starts the app: on launch it creates a bare Frame, navigates it to MainPage with the launch
 * arguments, makes that frame the window's content, then activates the window.
 */
using Windows.ApplicationModel.Activation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace Flavours.SensorsUsagePrototype
{
    sealed partial class App : Application
    {
        public App()
        {
            this.InitializeComponent();
        }

        protected override void OnLaunched(LaunchActivatedEventArgs args)
        {
            Frame rootFrame = new Frame();
            rootFrame.Navigate(typeof(MainPage), args.Arguments);
            Window.Current.Content = rootFrame;
            Window.Current.Activate();
        }
    }
}

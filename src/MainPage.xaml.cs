/*
 * Start page whose one handler navigates its frame to GeoLocationTest, which also calls this
 * page's SaveState on leaving.
 */
using Windows.UI.Xaml;

namespace Flavours.SensorsUsagePrototype
{
    public sealed partial class MainPage : Flavours.SensorsUsagePrototype.Common.LayoutAwarePage
    {
        public MainPage()
        {
            this.InitializeComponent();
        }

        private void GeoLocationTest_Button_Click_1(object sender, RoutedEventArgs e)
        {
            Frame.Navigate(typeof(GeoLocationTest));
        }
    }
}

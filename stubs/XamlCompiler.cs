// Stand-in for what the Windows XAML compiler writes from the .xaml files: Main, InitializeComponent, x:Name fields.
using Bing.Maps;
using Windows.UI.Xaml;

namespace Flavours.SensorsUsagePrototype
{
    partial class App
    {
        static void Main() => Application.Start(p => new App());
        private void InitializeComponent() { }
    }

    partial class MainPage
    {
        private void InitializeComponent() { }
    }

    partial class GeoLocationTest
    {
        internal Map bingMap;
        internal Pushpin InitialPushpin;
        internal Pushpin CurrentPushpin;

        /// <summary>
        /// Only creates controls and loads no XAML.
        /// </summary>
        private void InitializeComponent() => (this.bingMap, this.InitialPushpin, this.CurrentPushpin) = (new Map(), new Pushpin(), new Pushpin());
    }
}

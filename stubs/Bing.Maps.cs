// Stand-in for the Bing Maps control, which is not on these machines: it keeps the view and each place, and draws nothing.
using System.Collections.Generic;
using Windows.UI.Xaml;

namespace Bing.Maps
{
    public record Location(double Latitude, double Longitude);
    public class Pushpin : FrameworkElement { }

    public class Map : FrameworkElement
    {
        public Location Center { get; private set; }
        public double ZoomLevel { get; private set; }

        public void SetView(Location center, double zoomLevel) => (this.Center, this.ZoomLevel) = (center, zoomLevel);
    }

    public static class MapLayer
    {
        /// <summary>
        /// Kept in one static table, not on each element.
        /// </summary>
        private static readonly Dictionary<DependencyObject, Location> positions = new Dictionary<DependencyObject, Location>();

        public static void SetPosition(DependencyObject element, Location location) => positions[element] = location;
        public static Location GetPosition(DependencyObject element) => positions.GetValueOrDefault(element);
    }
}

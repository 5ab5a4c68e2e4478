// Stand-in for the parts of the Windows Runtime that the app calls, as Windows is not on these machines.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Windows.ApplicationModel.Activation;
using Windows.Foundation;
using Windows.UI.Core;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;

namespace Windows.Storage { }

namespace Windows.Foundation
{
    public delegate void TypedEventHandler<TSender, TResult>(TSender sender, TResult args);
}

namespace Windows.Foundation.Collections
{
    public enum CollectionChange { ItemChanged = 3 }
    public interface IMapChangedEventArgs<K> { CollectionChange CollectionChange { get; } K Key { get; } }
    public delegate void MapChangedEventHandler<K, V>(IObservableMap<K, V> sender, IMapChangedEventArgs<K> @event);
    public interface IObservableMap<K, V> : IDictionary<K, V> { event MapChangedEventHandler<K, V> MapChanged; }
}

namespace Windows.ApplicationModel.Activation
{
    /// <summary>
    /// Arguments is always null in this stub, whereas Windows passes the launch arguments as a
    /// string.
    /// </summary>
    public class LaunchActivatedEventArgs { public String Arguments { get; } }
}

namespace Windows.UI.Core
{
    public enum CoreDispatcherPriority { Normal }

    public class CoreDispatcher
    {
        /// <summary>
        /// Runs the callback at once on the calling thread and returns a finished task, whereas
        /// Windows queues it to the dispatcher thread and completes the task later.
        /// </summary>
        public Task RunAsync(CoreDispatcherPriority priority, Action agileCallback)
        {
            agileCallback();
            return Task.CompletedTask;
        }
    }
}

namespace Windows.Devices.Geolocation
{
    public enum PositionStatus { Ready, Initializing, NoData, Disabled, NotInitialized, NotAvailable }
    public record Geocoordinate(double Latitude, double Longitude, double Accuracy);
    public record Geoposition(Geocoordinate Coordinate);
    public record PositionChangedEventArgs(Geoposition Position);
    public record StatusChangedEventArgs(PositionStatus Status);

    public class Geolocator
    {
        private static readonly List<Geolocator> made = new List<Geolocator>();

        public Geolocator() => made.Add(this);

        public event TypedEventHandler<Geolocator, PositionChangedEventArgs> PositionChanged;
        public event TypedEventHandler<Geolocator, StatusChangedEventArgs> StatusChanged;

        // plays the GPS receiver: a reading reaches every Geolocator made
        internal static void Report(PositionStatus status) =>
            made.ForEach(g => g.StatusChanged?.Invoke(g, new StatusChangedEventArgs(status)));

        internal static void Report(double latitude, double longitude, double accuracy) =>
            made.ForEach(g => g.PositionChanged?.Invoke(g, new PositionChangedEventArgs(new Geoposition(new Geocoordinate(latitude, longitude, accuracy)))));
    }
}

namespace Windows.UI.Xaml
{
    public class RoutedEventArgs { }
    public delegate void RoutedEventHandler(Object sender, RoutedEventArgs e);

    public class DependencyObject
    {
        public CoreDispatcher Dispatcher { get; } = new CoreDispatcher();
    }

    public class FrameworkElement : DependencyObject
    {
        public event RoutedEventHandler Loaded;

        internal void RaiseLoaded() => this.Loaded?.Invoke(this, new RoutedEventArgs());
    }

    public sealed class Window
    {
        public static Window Current { get; } = new Window();
        public Object Content { get; set; }

        // writes the class name of the page shown
        public void Activate() => Console.WriteLine(((Frame)this.Content).Content.GetType().Name);
    }

    public class Application
    {
        protected virtual void OnLaunched(LaunchActivatedEventArgs args) { }

        public static void Start(Func<Object, Application> callback) => callback(null).OnLaunched(new LaunchActivatedEventArgs());
    }
}

namespace Windows.UI.Xaml.Navigation
{
    public record NavigationEventArgs(Object Parameter);
}

namespace Windows.UI.Xaml.Controls
{
    public class Page : FrameworkElement
    {
        public Frame Frame { get; internal set; }

        protected virtual void OnNavigatedTo(NavigationEventArgs e) { }
        protected virtual void OnNavigatedFrom(NavigationEventArgs e) { }

        internal void NavigatedTo(Object parameter) => this.OnNavigatedTo(new NavigationEventArgs(parameter));
        internal void NavigatedFrom() => this.OnNavigatedFrom(new NavigationEventArgs(null));
    }

    public class Frame : FrameworkElement
    {
        public Object Content { get; private set; }

        /// <summary>
        /// Returns nothing, keeps no back stack and raises Loaded as soon as OnNavigatedTo returns,
        /// whereas Windows returns a bool, records history and raises Loaded only once the page
        /// joins the visual tree.
        /// </summary>
        public void Navigate(Type sourcePageType, Object parameter = null)
        {
            (this.Content as Page)?.NavigatedFrom();
            var page = (Page)Activator.CreateInstance(sourcePageType);
            page.Frame = this;
            this.Content = page;
            page.NavigatedTo(parameter);
            page.RaiseLoaded();
        }
    }
}

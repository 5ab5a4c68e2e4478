using Bing.Maps;
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.Devices.Geolocation;
using Windows.Foundation;
using Windows.Storage;
using Windows.UI.Xaml;

namespace Flavours.SensorsUsagePrototype
{
    public sealed partial class GeoLocationTest : Flavours.SensorsUsagePrototype.Common.LayoutAwarePage
    {
        /// <summary>
        /// One Geolocator serves this page instance, and both handlers hang off it.
        /// </summary>
        Geolocator _geolocator = new Geolocator();

        public GeoLocationTest()
        {
            this.InitializeComponent();
            this.Loaded += GeoLocationTest_Loaded;
        }

        private void GeoLocationTest_Loaded(object sender, RoutedEventArgs e)
        {
            //set initial view of the map and pushpin
            Location loc = new Location(51.749856, -1.299348);
            // These values hold only until the first position update moves the view.
            MapLayer.SetPosition(this.InitialPushpin, loc);
            bingMap.SetView(loc, 12);
        }

        #region Context and Navigation Handling

        /// <summary>
        /// Adding a PositionChanged handler starts location tracking, so tracking runs only while
        /// this page holds the subscription.
        /// </summary>
        protected override void LoadState(Object navigationParameter, Dictionary<String, Object> pageState)
        {
            //start tracking changes
            _geolocator.PositionChanged += _geolocator_PositionChanged;
            _geolocator.StatusChanged += _geolocator_StatusChanged;
        }

        protected override void SaveState(Dictionary<String, Object> pageState)
        {
            //stop tracking changes
            _geolocator.PositionChanged -= _geolocator_PositionChanged;
            // Each LoadState adds both handlers again, so this removal must run for every
            // subscription, or each update would reach the handlers twice.
            _geolocator.StatusChanged -= _geolocator_StatusChanged;
        }

        #endregion

        #region Event Handlers

        //subscribes to status updates
        private async void _geolocator_StatusChanged(Geolocator sender, StatusChangedEventArgs args)
        {
            //this event is on a different thread from Controller,
            //so we need to dispatch the response to the main thread
            //background threads can't access UI elements.
            await this.Dispatcher.RunAsync(Windows.UI.Core.CoreDispatcherPriority.Normal,
                () =>
                {
                    switch (args.Status)
                    {
                        case PositionStatus.Ready:
                            //location is available
                            this.DefaultViewModel["Status"] = "Status: Data is available and sensor is Ready.";
                            break;
                        case PositionStatus.Initializing:
                            //sensor is acquiring satellite
                            this.DefaultViewModel["Status"] = "Status: Initializing...";
                            break;
                        case PositionStatus.NoData:
                            //sensor is not able to provide any lat/long/speed/altitude
                            this.DefaultViewModel["Status"] = "Status: Data not available";
                            break;
                        case PositionStatus.Disabled:
                            //Status is turned off by app or by the user,
                            //No data will be provided by the sensor.
                            this.DefaultViewModel["Status"] = "Status: Location is denied by the user or disabled.";
                            break;
                        case PositionStatus.NotInitialized:
                            //Initial status
                            this.DefaultViewModel["Status"] = "Status: Location is not initialized.";
                            break;
                        case PositionStatus.NotAvailable:
                            //This device doesn't support GeoLocation API
                            this.DefaultViewModel["Status"] = "Status: Location is not available.";
                            break;
                        // This covers any status value not listed above, so the text is always
                        // replaced.
                        default:
                            this.DefaultViewModel["Status"] = "Status: unknown state.";
                            break;
                    }
                });
        }

        //subscribes to location updates
        private async void _geolocator_PositionChanged(Geolocator sender, PositionChangedEventArgs args)
        {
            //background threads can't access UI elements.
            await this.Dispatcher.RunAsync(Windows.UI.Core.CoreDispatcherPriority.Normal,
                () =>
                {
                    // This runs on the UI thread through the dispatcher, so the view model and map
                    // can be updated directly.
                    Geoposition myPosition = args.Position;
                    this.DefaultViewModel["Latitude"] = "Latitude: " + myPosition.Coordinate.Latitude.ToString();
                    this.DefaultViewModel["Longitude"] = "Longitude: " + myPosition.Coordinate.Longitude.ToString();
                    this.DefaultViewModel["Accuracy"] = "Accuracy: " + myPosition.Coordinate.Accuracy.ToString();

                    //Set position of pushpin to current position
                    Location loc = new Location(myPosition.Coordinate.Latitude, myPosition.Coordinate.Longitude);
                    // CurrentPushpin follows the device, while InitialPushpin stays at the fixed
                    // starting location.
                    MapLayer.SetPosition(this.CurrentPushpin, loc);
                    // The map recentres at zoom 12 on every position change, so any pan or zoom by
                    // the user is replaced by the next update.
                    bingMap.SetView(loc, 12);
                });
        }
        #endregion

        private void Back_Button_Click_1(object sender, RoutedEventArgs e)
        {
            Frame.Navigate(typeof(MainPage));
        }
    
    }
}

/*
 * xUnit tests that drive the app through the stubs. Start launches App and returns the window's
 * frame. Tap calls a private click handler by name, and Open uses it to reach GeoLocationTest.
 * Status values and position fixes are pushed with Geolocator.Report, and the results are read
 * back from the page's DefaultViewModel entries, the pushpin positions and the map's view.
 */
using System;
using System.Linq;
using System.Reflection;
using Bing.Maps;
using Flavours.SensorsUsagePrototype;
using Windows.Devices.Geolocation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Xunit;

// One class, as the window and the receiver are shared.
public class AppTests
{
    static Frame Start()
    {
        Application.Start(p => new App());
        return (Frame)Window.Current.Content;
    }

    // calls the handler that the button's Click names, as the XAML runtime does
    static void Tap(Object page, String handler) =>
        page.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new Object[] { null, null });

    static GeoLocationTest Open()
    {
        Frame frame = Start();
        // The name must match MainPage's handler exactly; after a rename GetMethod gives null and
        // Invoke throws NullReferenceException.
        Tap(frame.Content, "GeoLocationTest_Button_Click_1");
        return (GeoLocationTest)frame.Content;
    }

    [Fact]
    public void StartShowsMainPage() => Assert.IsType<MainPage>(Start().Content);

    [Fact]
    public void OpenSetsTheFirstView()
    {
        GeoLocationTest page = Open();
        var initial = new Location(51.749856, -1.299348);
        Assert.Equal((initial, initial, 12.0), (MapLayer.GetPosition(page.InitialPushpin), page.bingMap.Center, page.bingMap.ZoomLevel));
    }

    [Fact]
    public void EachStatusGivesItsOwnText()
    {
        GeoLocationTest page = Open();
        // Each of the six PositionStatus values must produce a different Status text.
        Assert.Equal(6, Enum.GetValues<PositionStatus>().Select(status =>
        {
            Geolocator.Report(status);
            return page.DefaultViewModel["Status"];
        }).Distinct().Count());
        // 99 is not a member of the enum, so it checks the fallback text.
        Geolocator.Report((PositionStatus)99);
        Assert.Equal("Status: unknown state.", page.DefaultViewModel["Status"]);
    }

    [Fact]
    public void EachFixMovesCurrentPushpinAndMap()
    {
        GeoLocationTest page = Open();
        // Two fixes in turn show that each one replaces the last rather than only the first being
        // shown.
        foreach (int latitude in new[] { 51, 52 })
        {
            Geolocator.Report(latitude, 2, 30);
            Assert.Equal(new Object[] { "Latitude: " + latitude, "Longitude: 2", "Accuracy: 30" },
                new[] { "Latitude", "Longitude", "Accuracy" }.Select(key => page.DefaultViewModel[key]));
            var current = new Location(latitude, 2);
            Assert.Equal((current, current, 12.0), (MapLayer.GetPosition(page.CurrentPushpin), page.bingMap.Center, page.bingMap.ZoomLevel));
        }
    }

    [Fact]
    public void BackShowsMainPageAndStopsTracking()
    {
        GeoLocationTest page = Open();
        Geolocator.Report(51, 2, 30);
        Tap(page, "Back_Button_Click_1");
        Assert.IsType<MainPage>(page.Frame.Content);
        // The second fix carries accuracy 40, so an Accuracy still at 30 shows that the page
        // stopped handling readings after Back.
        Geolocator.Report(52, 2, 40);
        Assert.Equal("Accuracy: 30", page.DefaultViewModel["Accuracy"]);
    }
}

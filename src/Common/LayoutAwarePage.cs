/*
 * Base page that gives each page its own observable view model map and turns navigation into
 * LoadState and SaveState calls. Arriving calls LoadState with the navigation parameter and a null
 * page state. Leaving calls SaveState with a new empty dictionary that is then dropped, so nothing
 * stored there is read back later.
 */
using System;
using System.Collections.Generic;
using Windows.Foundation.Collections;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;

namespace Flavours.SensorsUsagePrototype.Common
{
    /// <summary>
    /// Typical implementation of Page: a view model, and LoadState and SaveState on navigation.
    /// </summary>
    public class LayoutAwarePage : Page
    {
        public IObservableMap<String, Object> DefaultViewModel { get; } = new ObservableDictionary<String, Object>();

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            this.LoadState(e.Parameter, null);
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            this.SaveState(new Dictionary<String, Object>());
        }

        protected virtual void LoadState(Object navigationParameter, Dictionary<String, Object> pageState) { }

        protected virtual void SaveState(Dictionary<String, Object> pageState) { }

        // raises MapChanged when a value is set through the map, so that bound texts change
        private class ObservableDictionary<K, V> : Dictionary<K, V>, IObservableMap<K, V>
        {
            private record ObservableDictionaryChangedEventArgs(CollectionChange CollectionChange, K Key) : IMapChangedEventArgs<K>;

            public event MapChangedEventHandler<K, V> MapChanged;

            /// <summary>
            /// Explicit interface indexer: writes through an IObservableMap or IDictionary
            /// reference, such as DefaultViewModel["Status"] = text, come here and raise
            /// ItemChanged even when the key is new; Add, Remove and Clear use Dictionary's own
            /// members and raise nothing.
            /// </summary>
            V IDictionary<K, V>.this[K key]
            {
                get { return this[key]; }
                set
                {
                    // On the class type this is Dictionary's own indexer, not this one, so the
                    // setter does not recurse; the value is stored before listeners are told.
                    this[key] = value;
                    this.MapChanged?.Invoke(this, new ObservableDictionaryChangedEventArgs(CollectionChange.ItemChanged, key));
                }
            }
        }
    }
}

// Stand-in for the Infragistics controls: Infragistics.Win.Misc.UltraWinNavigationBar, the event
// identifiers, arguments and handlers of the navigation bar.
using System;
using System.ComponentModel;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
    /// <summary>AfterSelect is the SelectedLocationChanged event.</summary>
    public enum UltraNavigationBarEventIds { AfterSelect }

    public class SelectedLocationChangedEventArgs : EventArgs
    {
        internal SelectedLocationChangedEventArgs(UltraNavigationBarLocation selectedLocation)
        {
            SelectedLocation = selectedLocation;
        }

        public UltraNavigationBarLocation SelectedLocation { get; private set; }
    }

    public class InitializeLocationsEventArgs : EventArgs
    {
        internal InitializeLocationsEventArgs(UltraNavigationBarLocation parentLocation)
        {
            ParentLocation = parentLocation;
        }

        /// <summary>The location whose child locations the handler adds to ParentLocation.Locations.</summary>
        public UltraNavigationBarLocation ParentLocation { get; private set; }
    }

    /// <summary>Setting Cancel keeps the bar out of edit mode.</summary>
    public class EnteringEditModeEventArgs : CancelEventArgs
    {
    }

    public delegate void SelectedLocationChangedHandler(object sender, SelectedLocationChangedEventArgs e);

    public delegate void InitializeLocationsHandler(object sender, InitializeLocationsEventArgs e);

    public delegate void EnteringEditModeHandler(object sender, EnteringEditModeEventArgs e);
}

using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An object to hold parameters to send for the OnAdFailedToLoad event chain.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the message of error that occured trying to load the ad.
        /// </summary>
        public string Message { get; set; }
    }
}

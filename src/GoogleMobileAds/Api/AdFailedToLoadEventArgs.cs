namespace GoogleMobileAds.Api
{
    using System;

    /// <summary>
    /// Args passed in a AdFailedToLoad event handler.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the description of the error.
        /// </summary>
        public string Message { get; set; }
    }
}

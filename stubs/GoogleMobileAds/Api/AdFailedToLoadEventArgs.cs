namespace GoogleMobileAds.Api
{
    using System;

    /// <summary>
    /// Event args passed ad failure callbacks.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the error message.
        /// </summary>
        public string Message { get; set; }
    }
}

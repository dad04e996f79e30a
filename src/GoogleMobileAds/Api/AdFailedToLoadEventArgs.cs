using System;

namespace GoogleMobileAds.Api
{
  /// <summary>
  /// Carries the message of a failed ad load.
  /// </summary>
  public class AdFailedToLoadEventArgs : EventArgs
  {
    /// <summary>
    /// Gets the error message.
    /// </summary>
    public string Message { get; set; }
  }
}

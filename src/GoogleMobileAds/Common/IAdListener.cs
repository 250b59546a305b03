namespace GoogleMobileAds.Common
{
  internal interface IAdListener
  {
    /// <summary>
    /// Called when an ad is successfully received and loaded into the banner.
    /// </summary>
    void FireAdLoaded();

    /// <summary>
    /// Called when an ad request failed.
    /// </summary>
    void FireAdFailedToLoad(string message);

    /// <summary>
    /// Called when an ad opens an overlay that covers the screen.
    /// </summary>
    void FireAdOpened();

    /// <summary>
    /// Called when the user is about to return to the application after clicking on an ad.
    /// </summary>
    void FireAdClosing();

    /// <summary>
    /// Called once the overlay has closed, after FireAdClosing.
    /// </summary>
    void FireAdClosed();

    /// <summary>
    /// Called when the user has left the app.
    /// </summary>
    void FireAdLeftApplication();
  }
}

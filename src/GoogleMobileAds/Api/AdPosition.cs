namespace GoogleMobileAds.Api
{
  /// <summary>
  /// Enumeration to support passing position as a parameter in method calls
  /// </summary>
  public enum AdPosition
  {
    /// <summary>
    /// Positions are passed by enum value, so order must stay as declared.
    /// </summary>
    Top,
    Bottom
  }
}

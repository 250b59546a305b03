namespace GoogleMobileAds.Api
{
  /// <summary>
  /// Enumeration to support passing the gender as a parameter in methods.
  /// </summary>
  public enum Gender
  {
    /// <summary>
    /// Unknown is the default value zero when none is set.
    /// </summary>
    Unknown,
    Male,
    Female
  }
}

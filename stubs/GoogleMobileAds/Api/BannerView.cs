// Stand-in for the mobile ad service: serves no ad and reaches no network. It only keeps the
// banners asked for and not destroyed, so that the example can show where they would be.
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
  public enum AdPosition
  {
    Bottom
  }

  public class AdSize
  {
    public static readonly AdSize Banner = new AdSize("Banner");
    private readonly string m_Name;

    private AdSize(string name)
    {
      m_Name = name;
    }

    public override string ToString()
    {
      return m_Name;
    }
  }

  public class AdRequest
  {
    public class Builder
    {
      public AdRequest Build()
      {
        return new AdRequest();
      }
    }
  }

  /// <summary>
  /// A banner of a size at a place on the screen.
  /// </summary>
  public class BannerView
  {
    public BannerView(string adUnitId, AdSize adSize, AdPosition position)
    {
      this.Size = adSize;
      this.Position = position;
    }

    /// <summary>
    /// The banners whose ad was asked for and that are not destroyed, in that order.
    /// </summary>
    public static readonly List<BannerView> Shown = new List<BannerView>();

    public AdSize Size
    {
      get;
      private set;
    }

    public AdPosition Position
    {
      get;
      private set;
    }

    public void LoadAd(AdRequest request)
    {
      Shown.Add(this);
    }

    /// <summary>
    /// Takes the banner off the screen.
    /// </summary>
    public void Destroy()
    {
      Shown.Remove(this);
    }
  }
}

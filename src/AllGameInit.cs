/*
 * Prepares the menu scene on start: it fills in default PlayerPrefs values for quality, sound,
 * volume and the "bubaku" balance, pauses audio when sound is off, picks which top-level panel
 * under this object is visible, and loads a bottom banner ad. The "splash" flag set before the
 * menu loads selects PanelMainMenu, and without it PanelGameMenu is shown. StringSpaceHelper is
 * the shared label formatter the other menu and HUD scripts call.
 */
using UnityEngine.UI;
using UnityEngine;
using GoogleMobileAds.Api;

public class AllGameInit : MonoBehaviour
{
  public int DebugInitMoney = 0;
  public bool DebugUseInitMoney = false;
  // The banner outlives the menu scene, so the one shown is kept and destroyed before the next.
  private static BannerView Banner = null;
  // Use this for initialization
  private void Start()
  {
    // Debug override that runs once per component. The stored value is the amount divided by 100,
    // so 2500 stores 25 (shown elsewhere as $2500), and 250 stores 2 because integer division
    // drops the remainder.
    if (true == DebugUseInitMoney)
    {
      DebugUseInitMoney = false;
      PlayerPrefs.SetInt("bubaku", (0 == DebugInitMoney) ? (0) : (DebugInitMoney / 100));
    }
    if (false == PlayerPrefs.HasKey("qlt"))
    {
      PlayerPrefs.SetInt("qlt", (int)E_Quality.Good);
    }
    if (false == PlayerPrefs.HasKey("snd"))
    {
      PlayerPrefs.SetInt("snd", 1);
    }
    if (false == PlayerPrefs.HasKey("vohulto"))
    {
      PlayerPrefs.SetInt("vohulto", 100);
    }
    if (false == PlayerPrefs.HasKey("bubaku"))
    {
      PlayerPrefs.SetInt("bubaku", 0);
    }
    bool enableSound = (1 == PlayerPrefs.GetInt("snd"));
    if (false == enableSound)
    {
      AudioListener.pause = true;
    }
    // This includes inactive Images. Only direct children of this object are hidden, so Images
    // nested deeper inside a panel keep their own state.
    Image[] keepPanels = base.gameObject.GetComponentsInChildren<Image>(true);
    if (true == PlayerPrefs.HasKey("splash")
        && 1 == PlayerPrefs.GetInt("splash"))
    {
      foreach (Image panel in keepPanels)
      {
        if ("PanelMainMenu" == panel.name)
        {
          panel.gameObject.SetActive(true);
        }
        else if (panel.transform.parent == base.gameObject.transform)
        {
          panel.gameObject.SetActive(false);
        }
      }
    }
    else
    {
      foreach (Image panel in keepPanels)
      {
        if ("PanelGameMenu" == panel.name)
        {
          panel.gameObject.SetActive(true);
        }
        else if (panel.transform.parent == base.gameObject.transform)
        {
          panel.gameObject.SetActive(false);
        }
      }
    }
    // Cleared so that a later Start without a fresh splash flag opens PanelGameMenu.
    PlayerPrefs.DeleteKey("splash");
    RequestBanner();
  }

  /// <summary>
  /// Puts a space after every character, the last one included: "$25" becomes "$ 2 5 ".
  /// </summary>
  public static string StringSpaceHelper(string text)
  {
    string result = string.Empty;
    foreach (char letter in text)
    {
      result = result + letter.ToString() + ' ';
    }
    return result;
  }

  private void RequestBanner()
  {
    string adUnitId = "YOUR_AD_UNIT_ID";
    if (null != Banner)
    {
      Banner.Destroy();
    }
    Banner = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
    AdRequest request = new AdRequest.Builder()
    .Build();
    Banner.LoadAd(request);
  }
}

/*
 * Fills one weapon tile with its picture and shows the price only when the saved balance cannot
 * cover it. The frame is on only while the tile's name equals WeaponsMenu.SelectedWeapon.
 */
using UnityEngine.UI;
using UnityEngine;

public class ButtonWeapon : MonoBehaviour
{
  private Image m_ImageFrame = null;
  private RawImage m_RawImagePicture = null;
  private Text m_TextMoney = null;

  public string WeaponName
  {
    get;
    private set;
  }

  public bool EnoughtMoney
  {
    get;
    private set;
  }

  // Use this for initialization
  private void Awake()
  {
    // The frame is the Image on the first child, and the picture and price label are the first
    // RawImage and Text under this object; SetContent depends on them.
    m_ImageFrame = base.transform.GetChild(0).GetComponent<Image>();
    m_RawImagePicture = base.gameObject.GetComponentInChildren<RawImage>();
    m_TextMoney = base.gameObject.GetComponentInChildren<Text>();
  }

  public void SetContent(Texture picture, string weaponName, int price, bool owned)
  {
    m_RawImagePicture.texture = picture;
    this.WeaponName = weaponName;
    int bubaku = 0;
    if (true == PlayerPrefs.HasKey("bubaku"))
    {
      bubaku = PlayerPrefs.GetInt("bubaku");
    }
    // The balance is the stored "bubaku" count times 100: with 12 stored, 1200 >= 1000 makes a
    // weapon priced 1000 affordable and hides its price label.
    int summa = bubaku * 100;
    this.EnoughtMoney = (summa >= price);
    if (false == this.EnoughtMoney)
    {
      m_TextMoney.text = AllGameInit.StringSpaceHelper("$" + price.ToString());
      m_TextMoney.gameObject.SetActive(true);
    }
    else
    {
      m_TextMoney.gameObject.SetActive(false);
    }
    RefreshFrame();
  }

  /// <summary>
  /// WeaponsMenu calls this on every tile after each choice, so only tiles whose name matches the
  /// new selection keep a frame.
  /// </summary>
  public void RefreshFrame()
  {
    if (WeaponsMenu.SelectedWeapon == this.WeaponName)
    {
      FrameOn();
    }
    else
    {
      FrameOff();
    }
  }

  private void FrameOff()
  {
    m_ImageFrame.gameObject.SetActive(false);
  }

  private void FrameOn()
  {
    m_ImageFrame.gameObject.SetActive(true);
  }
}

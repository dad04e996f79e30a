/*
 * Builds the weapon selection list the same way as the level list. Start restores the saved weapon
 * from "lupara" (or saves the first entry), then creates a ButtonWeapon tile per WeaponContents
 * entry under PanelContentWeapon. SelectedWeapon is set before the tiles exist, so each tile
 * frames itself correctly as it is filled. Clicking an affordable tile calls ChoiceWeapon, which
 * saves the name and refreshes every tile.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class WeaponsMenu : MonoBehaviour
{
  [Serializable]
  public struct WeaponContent
  {
    public Texture WeaponTexture;
    public string WeaponName;
    public int WeaponPrice;
    public bool WeaponOwned;
  }
  
  public List<WeaponContent> WeaponContents;
  public GameObject ButtonPrefab;
  public Transform PanelContentWeapon;
  private List<ButtonWeapon> m_ButtonWeapons = new List<ButtonWeapon>();

  public static string SelectedWeapon
  {
    get;
    private set;
  }

  // Use this for initialization
  private void Start()
  {
    // An unmatched saved name leaves the static SelectedWeapon unchanged, so it may still hold a
    // value from an earlier scene.
    if (true == PlayerPrefs.HasKey("lupara"))
    {
      string savedWeapon = PlayerPrefs.GetString("lupara");
      for (int i = 0; i < WeaponContents.Count; ++i)
      {
        WeaponContent wc = WeaponContents[i];
        if (wc.WeaponName == savedWeapon)
        {
          SelectedWeapon = wc.WeaponName;
          break;
        }
      }
    }
    else
    {
      // WeaponContents must have at least one entry when no weapon is saved.
      SelectedWeapon = WeaponContents[0].WeaponName;
      PlayerPrefs.SetString("lupara", SelectedWeapon);
    }
    foreach (WeaponContent wc in WeaponContents)
    {
      GameObject tmpWeaponButton = Instantiate(ButtonPrefab) as GameObject;
      Button tmpWeaponBtn = tmpWeaponButton.GetComponent<Button>();
      ButtonWeapon buttonWeapon = tmpWeaponButton.GetComponent<ButtonWeapon>();
      buttonWeapon.SetContent(wc.WeaponTexture, wc.WeaponName, wc.WeaponPrice, wc.WeaponOwned);
      m_ButtonWeapons.Add(buttonWeapon);
      // Each closure captures this iteration's buttonWeapon, and tiles the balance cannot cover
      // ignore clicks.
      tmpWeaponBtn.onClick.AddListener(() =>
      {
        if (true == buttonWeapon.EnoughtMoney)
        {
          ChoiceWeapon(buttonWeapon.WeaponName);
        }
      });
      tmpWeaponButton.SetActive(true);
      // The tile is parented after activation, and the scale reset keeps the prefab's size inside
      // the panel.
      tmpWeaponButton.transform.SetParent(PanelContentWeapon);
      tmpWeaponButton.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    }
  }

  public void ChoiceWeapon(string weaponName)
  {
    for (int i = 0; i < WeaponContents.Count; ++i)
    {
      if (WeaponContents[i].WeaponName == weaponName)
      {
        SelectedWeapon = WeaponContents[i].WeaponName;
        break;
      }
    }
    // Saved even if the name matched nothing, which rewrites the previous selection.
    PlayerPrefs.SetString("lupara", SelectedWeapon);
    foreach (ButtonWeapon bw in m_ButtonWeapons)
    {
      bw.RefreshFrame();
    }
  }
}
